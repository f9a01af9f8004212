namespace SEM
{
	using System;
	using System.Text.RegularExpressions;
	using SpeechLib;


	public class Speecher
	{
		SpVoice myVoice;
		string[] data;
		//__Constructor__
		public Speecher()
		{

			myVoice = new SpVoice();
			//Initialization
			data = IOManager.getData();
			myVoice.Volume = int.Parse(data[0]);
			myVoice.Rate = int.Parse(data[1]);

		}

		//Methods

		//only general
		public void speakMail(string Date, string From, string Subject, string Body)
		{
			From = deleteHezim(From);
			Body = deleteLinks(Body);
			//only what u want to hear would be spoken:
			if (this.data[3] == "t")//תאריך
			{
				// Async calls queue and return at once, so parts are spoken in order.
				myVoice.Speak("Date:  " + Date, SpeechVoiceSpeakFlags.SVSFlagsAsync);
			}
			if (this.data[4] == "t")//שולח
			{
				myVoice.Speak("From:  " + From, SpeechVoiceSpeakFlags.SVSFlagsAsync);
			}
			if (this.data[5] == "t")//נשא
			{
				myVoice.Speak("Subject:  " + Subject, SpeechVoiceSpeakFlags.SVSFlagsAsync);
			}
			if (this.data[6] == "t")//הודעה
			{
				myVoice.Speak("Body:  " + Body, SpeechVoiceSpeakFlags.SVSFlagsAsync);
			}
		}

		//when there is no mail
		public void noMail()
		{
			myVoice.Speak("There is no new mail in your inbox", SpeechVoiceSpeakFlags.SVSFlagsAsync);
		}

		//when a new mail has arrived
		public void newMail(string Date, string From, string Subject, string Body)
		{
			myVoice.Speak("a new mail has arrived", SpeechVoiceSpeakFlags.SVSFlagsAsync);
			speakMail(Date, From, Subject, Body);
		}

		//delete links:
		private string deleteLinks(string text)
		{
			while (text.IndexOf('<') != -1)
			{
				// "a<b>c<d>" gives "ac"; "." skips newlines, so a tag split across lines stays and
				// the no-change check ends the loop.
				string replaced = Regex.Replace(text, "<.*?>", string.Empty);
				if (replaced == text)
				{
					break;
				}
				text = replaced;
			}//end while
			return text;
		}//end deleteLinks

		//delete hezim:
		private string deleteHezim(string text)
		{
			// Only the first '<' and first '>' become spaces.
			if (text != null)
			{
				char[] dText = text.ToCharArray();
				if (text.IndexOf('<') != -1)
				{
					dText[text.IndexOf('<')] = ' ';
				}
				if (text.IndexOf('>') != -1)
				{
					dText[text.IndexOf('>')] = ' ';
				}
				return new String(dText);
			}//end if null
			return text;
		}//end deleteHezim
	}//end class
}

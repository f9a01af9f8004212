// Stand-in for the SAPI speech engine's COM interop (SpeechLib), which can't be had here:
// only what SEM.Speecher calls. Speak writes the text to standard output instead of saying it.
namespace SpeechLib
{
	using System;

	public enum SpeechVoiceSpeakFlags
	{
		SVSFlagsAsync = 1
	}

	public class SpVoice
	{
		public int Volume { get; set; }
		public int Rate { get; set; }

		public void Speak(string Text, SpeechVoiceSpeakFlags Flags)
		{
			Console.WriteLine("[volume " + Volume + ", rate " + Rate + "] " + Text);
		}
	}
}

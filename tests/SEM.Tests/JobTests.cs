/*
 * Tests drive the account store, the settings store, speech and the mail connection end to end.
 * Each test gets a fresh folder holding copies of the shipped data files. It also gets captured
 * standard output, which is where speech lands, and Dispose puts both back. The shared working
 * directory and console make the tests unable to run side by side, which is why parallel runs are
 * turned off here.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SEM.Tests
{
	using System;
	using System.IO;
	using System.Threading.Tasks;
	using Xunit;

	//each test runs in a new working folder holding the shipped data files, and reads what is spoken from standard output
	public class JobTests : IDisposable
	{
		/// <summary>
		/// Kept so Dispose can restore the process-wide folder and writer after each test.
		/// </summary>
		private readonly string home = Environment.CurrentDirectory;
		private readonly TextWriter console = Console.Out;
		private readonly StringWriter spoken = new StringWriter();

		public JobTests()
		{
			// A random folder name stops account files saved by one test from showing up in
			// another test's account list.
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			foreach (string file in new[] { "data.tmsd", "accounts.tmsd" })
			{
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(folder, file));
			}
			// Assertions look up account files such as "bob.tmsd" by bare name, so the working
			// directory must be the copied folder.
			Directory.SetCurrentDirectory(folder);
			Console.SetOut(spoken);
		}

		public void Dispose()
		{
			Console.SetOut(console);
			Directory.SetCurrentDirectory(home);
		}

		/// <summary>
		/// Saves the account with a count of "0", so every message on the server counts as new. The
		/// result of connectFromFile is ignored, so a failed connection shows up only in later
		/// assertions.
		/// </summary>
		private popMail connectAlice()
		{
			IOManager.saveAccount("alice", "secret", "localhost", "0");
			popMail mail = new popMail();
			mail.connectFromFile("alice");
			return mail;
		}

		[Fact]
		public void accountsAreSavedListedAndDeleted()
		{
			IOManager.saveAccount("alice", "secret", "localhost", "0");
			IOManager.saveAccount("bob", "b0b's pass!", "mail.example.com", "0");
			Assert.Equal(new[] { "alice", "bob" }, IOManager.getAccounts());
			Assert.Equal("mail.example.com", IOManager.getHost("bob.tmsd"));
			Assert.Equal("b0b's pass!", IOManager.getPass("bob.tmsd"));
			IOManager.deleteAccount("bob");
			Assert.Equal(new[] { "alice" }, IOManager.getAccounts());
			Assert.False(File.Exists("bob.tmsd"));
		}

		[Fact]
		public void savedSettingsChangeWhatIsSpoken()
		{
			Assert.Equal("Updated", IOManager.setData(1, "80"));
			IOManager.setData(7, "f");
			// setData rows are numbered from 1, so row 1 sets element 0 and row 7 sets element 6;
			// row 3 stays empty.
			Assert.Equal(new[] { "80", "0", "", "t", "t", "t", "f" }, IOManager.getData());
			new Speecher().speakMail("today", "Bob <bob@example.com>", "Hi", "text");
			// With the body flag off, only three lines are spoken, and each angle bracket becomes
			// a space. Removing carriage returns makes the check independent of the platform's
			// line ending.
			Assert.Equal("[volume 80, rate 0] Date:  today\n[volume 80, rate 0] From:  Bob  bob@example.com \n"
				+ "[volume 80, rate 0] Subject:  Hi\n", spoken.ToString().Replace("\r", ""));
		}

		[Fact]
		public void checkMailSpeaksEachNewMessageOnce()
		{
			popMail mail = connectAlice();
			//message 5 has no body and must not hang the check
			Assert.True(Task.Run(() => mail.update("alice.tmsd", true)).Wait(60000));
			mail.quit();
			string said = spoken.ToString();
			// Splitting on the phrase gives one more piece than it has occurrences, so five
			// announcements give six pieces.
			Assert.Equal(5, said.Split(new[] { "a new mail has arrived" }, StringSplitOptions.None).Length - 1);
			foreach (string line in new[] { "Date:  Mon, 7 Dec 2026 09:15:00 +0000", "From:  Bob Smith  bob@example.com ",
				"Subject:  Lunch on Friday", "The menu is here:", " see you there.", "Date:  Tue, 8 Dec 2026 18:40:00 +0000",
				"From:  Carol  carol@example.com ", "Subject:  Holiday photos", "The photos are ready.",
				"From:  News  news@example.com ", "Subject:  Weekly digest", "Body:  This message contains non-text parts",
				"Date:  Thu, 10 Dec 2026 16:05:00 +0000", "From:  Dan  dan@example.com ", "Subject:  Dinner", "See you at 8.",
				"Subject:  Call me when you land" })
			{
				Assert.Contains(line, said);
			}
			// The link in message 1 is not spoken, although showMsg returns it.
			Assert.DoesNotContain("http://", said);
			Assert.Equal(5, IOManager.getNumber("alice.tmsd"));

			// Clearing the capture leaves only the second check's output to compare.
			spoken.GetStringBuilder().Clear();
			mail = new popMail();
			mail.connectFromFile("alice");
			mail.update("alice.tmsd", true);
			mail.quit();
			Assert.Equal("[volume 100, rate 0] There is no new mail in your inbox", spoken.ToString().Trim());

			//after messages were deleted on the server, the next one to arrive is numbered after the current count
			IOManager.setNumber(7, "alice.tmsd");
			mail = new popMail();
			mail.connectFromFile("alice");
			mail.update("alice.tmsd", false);
			mail.quit();
			Assert.Equal(5, IOManager.getNumber("alice.tmsd"));
		}

		[Fact]
		public void readSpeaksOneMessage()
		{
			popMail mail = connectAlice();
			mail.readMsg(1);
			mail.quit();
			string said = spoken.ToString();
			Assert.StartsWith("[volume 100, rate 0] Date:  Mon, 7 Dec 2026", said);
			Assert.Contains("Subject:  Lunch on Friday", said);
			Assert.Contains("Body:  ", said);
			Assert.Contains("Shall we meet at noon?", said);
			Assert.DoesNotContain("a new mail has arrived", said);
		}

		[Fact]
		public void showGivesTheRawMessage()
		{
			popMail mail = connectAlice();
			string message = mail.showMsg(1);
			mail.quit();
			Assert.StartsWith("+OK", message);
			Assert.Contains("Subject: Lunch on Friday", message);
			Assert.Contains("<http://example.com/menu> see you there.", message);
			// The line holding only a dot that ends the reply is stripped from the text returned.
			Assert.DoesNotContain("\n.\r", message);
		}

		[Fact]
		public void showOfAMissingMessageGivesTheServersReply()
		{
			popMail mail = connectAlice();
			// The error reply comes back as text, and the same connection still serves message 1
			// afterwards.
			Assert.StartsWith("-ERR", mail.showMsg(9));
			Assert.StartsWith("+OK", mail.showMsg(1));
			mail.quit();
		}
	}
}

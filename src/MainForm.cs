namespace SEM
{
	using System;
	using System.Windows.Forms;

	public partial class MainForm : Form
	{
		public MainForm()
		{
			InitializeComponent();
			fillAccounts();
			//the speech settings as saved
			string[] data = IOManager.getData();
			volumeBox.Value = int.Parse(data[0]);
			rateBox.Value = int.Parse(data[1]);
			dateCheck.Checked = data[3] == "t";
			fromCheck.Checked = data[4] == "t";
			subjectCheck.Checked = data[5] == "t";
			bodyCheck.Checked = data[6] == "t";
		}

		private void fillAccounts()
		{
			accountsList.DataSource = IOManager.getAccounts();
		}

		private void addButton_Click(object sender, EventArgs e)
		{
			//a new account has spoken no message yet
			IOManager.saveAccount(userBox.Text, passBox.Text, hostBox.Text, "0");
			fillAccounts();
		}

		private void deleteButton_Click(object sender, EventArgs e)
		{
			IOManager.deleteAccount((string)accountsList.SelectedItem);
			fillAccounts();
		}

		//each mail command runs on its own connection to the selected account
		private void runCommand(Action<popMail> command)
		{
			popMail mail = new popMail();
			//a command ends after the message that connect shows
			if (mail.connectFromFile((string)accountsList.SelectedItem))
			{
				command(mail);
			}
			mail.quit();
		}

		private void checkButton_Click(object sender, EventArgs e)
		{
			runCommand(mail => mail.update(accountsList.SelectedItem + ".tmsd", true));
		}

		private void readButton_Click(object sender, EventArgs e)
		{
			runCommand(mail => mail.readMsg((int)numberBox.Value));
		}

		private void showButton_Click(object sender, EventArgs e)
		{
			runCommand(mail => messageBox.Text = mail.showMsg((int)numberBox.Value));
		}

		private void saveButton_Click(object sender, EventArgs e)
		{
			//row 3 is left as it is
			IOManager.setData(1, volumeBox.Value.ToString());
			IOManager.setData(2, rateBox.Value.ToString());
			IOManager.setData(4, dateCheck.Checked ? "t" : "f");
			IOManager.setData(5, fromCheck.Checked ? "t" : "f");
			IOManager.setData(6, subjectCheck.Checked ? "t" : "f");
			IOManager.setData(7, bodyCheck.Checked ? "t" : "f");
		}
	}
}

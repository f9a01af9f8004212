namespace SEM
{
	using System.Drawing;
	using System.Windows.Forms;

	partial class MainForm
	{
		private ListBox accountsList;
		private Label hostLabel, userLabel, passLabel, volumeLabel, rateLabel;
		private TextBox hostBox, userBox, passBox, messageBox;
		private Button addButton, deleteButton, checkButton, readButton, showButton, saveButton;
		private NumericUpDown numberBox, volumeBox, rateBox;
		private CheckBox dateCheck, fromCheck, subjectCheck, bodyCheck;

		private void InitializeComponent()
		{
			this.accountsList = new ListBox();
			this.hostLabel = new Label();
			this.userLabel = new Label();
			this.passLabel = new Label();
			this.volumeLabel = new Label();
			this.rateLabel = new Label();
			this.hostBox = new TextBox();
			this.userBox = new TextBox();
			this.passBox = new TextBox();
			this.messageBox = new TextBox();
			this.addButton = new Button();
			this.deleteButton = new Button();
			this.checkButton = new Button();
			this.readButton = new Button();
			this.showButton = new Button();
			this.saveButton = new Button();
			this.numberBox = new NumericUpDown();
			this.volumeBox = new NumericUpDown();
			this.rateBox = new NumericUpDown();
			this.dateCheck = new CheckBox();
			this.fromCheck = new CheckBox();
			this.subjectCheck = new CheckBox();
			this.bodyCheck = new CheckBox();
			//accounts
			this.accountsList.SetBounds(12, 12, 200, 108);
			this.hostLabel.SetBounds(12, 131, 65, 20);
			this.hostLabel.Text = "Host";
			this.userLabel.SetBounds(12, 157, 65, 20);
			this.userLabel.Text = "User";
			this.passLabel.SetBounds(12, 183, 65, 20);
			this.passLabel.Text = "Password";
			this.hostBox.SetBounds(80, 128, 132, 20);
			this.userBox.SetBounds(80, 154, 132, 20);
			this.passBox.SetBounds(80, 180, 132, 20);
			this.passBox.UseSystemPasswordChar = true;
			this.addButton.SetBounds(12, 206, 95, 23);
			this.addButton.Text = "Add";
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			this.deleteButton.SetBounds(117, 206, 95, 23);
			this.deleteButton.Text = "Delete";
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			//mail
			this.checkButton.SetBounds(230, 12, 100, 23);
			this.checkButton.Text = "Check mail";
			this.checkButton.Click += new System.EventHandler(this.checkButton_Click);
			this.numberBox.SetBounds(230, 42, 60, 20);
			this.numberBox.Minimum = 1;
			this.numberBox.Maximum = 100000;
			this.readButton.SetBounds(296, 41, 75, 23);
			this.readButton.Text = "Read";
			this.readButton.Click += new System.EventHandler(this.readButton_Click);
			this.showButton.SetBounds(377, 41, 75, 23);
			this.showButton.Text = "Show";
			this.showButton.Click += new System.EventHandler(this.showButton_Click);
			this.messageBox.SetBounds(230, 70, 340, 159);
			this.messageBox.Multiline = true;
			this.messageBox.ReadOnly = true;
			this.messageBox.ScrollBars = ScrollBars.Both;
			//speech settings
			this.volumeLabel.SetBounds(12, 250, 65, 20);
			this.volumeLabel.Text = "Volume";
			this.volumeBox.SetBounds(80, 248, 55, 20);
			this.rateLabel.SetBounds(150, 250, 45, 20);
			this.rateLabel.Text = "Rate";
			this.rateBox.SetBounds(200, 248, 55, 20);
			this.rateBox.Minimum = -10;
			this.rateBox.Maximum = 10;
			this.dateCheck.SetBounds(12, 276, 60, 20);
			this.dateCheck.Text = "Date";
			this.fromCheck.SetBounds(80, 276, 60, 20);
			this.fromCheck.Text = "From";
			this.subjectCheck.SetBounds(150, 276, 70, 20);
			this.subjectCheck.Text = "Subject";
			this.bodyCheck.SetBounds(230, 276, 60, 20);
			this.bodyCheck.Text = "Body";
			this.saveButton.SetBounds(310, 274, 75, 23);
			this.saveButton.Text = "Save";
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			//form
			this.ClientSize = new Size(582, 310);
			this.Controls.AddRange(new Control[] { this.accountsList, this.hostLabel, this.userLabel, this.passLabel,
				this.volumeLabel, this.rateLabel, this.hostBox, this.userBox, this.passBox, this.messageBox,
				this.addButton, this.deleteButton, this.checkButton, this.readButton, this.showButton, this.saveButton,
				this.numberBox, this.volumeBox, this.rateBox, this.dateCheck, this.fromCheck, this.subjectCheck, this.bodyCheck });
			this.Text = "SEM";
		}
	}
}

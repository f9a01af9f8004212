namespace SEM
{
	using System;
	
	using System.IO;


	internal class IOManager
	{


		/// <summary>
		/// Returns the third line of an account file as an int, which is the NOM value written by
		/// saveAccount.
		/// </summary>
		public static int getNumber(string From)
		{
			StreamReader SR = new StreamReader(From);
			SR.ReadLine();
			SR.ReadLine();
			string Num = SR.ReadLine();
			SR.Close();

			return int.Parse(Num);
		}//end getnumber

		public static void setNumber(int num, string To)
		{
			string[] Lines = new string[3];

			//נקרא את כל הנתונים לתוך המערך שיכיל אותם שוב
			System.IO.StreamReader sr = new System.IO.StreamReader(To);
			//note that lines 1-2 should not be changed, line 3 should
			for (int i = 0; i < 2; i++)
			{
				Lines[i] = sr.ReadLine();
			}
			sr.Close();//i cant write before closing so we wait
			//وكتابة البيانات
			System.IO.StreamWriter sw = new System.IO.StreamWriter(To);
			for (int i = 0; i < 2; i++)
			{
				sw.WriteLine(Lines[i]);
			}
			sw.WriteLine(num);
			sw.Close();
		}//end setnumber

		public static string[] getData()
		{
			// data.tmsd is treated as exactly seven lines, and missing lines come back as null.
			string[] Data = new string[7];
			StreamReader SR = new StreamReader("data.tmsd");
			for (int i = 0; i <= 6; i++)
			{
				Data[i] = SR.ReadLine();
			}
			SR.Close();
			return Data;
		}//end get data

		/// <summary>
		/// Row is 1-based. A Row outside 1 to 7 rewrites the file unchanged but still returns
		/// "Updated". Only IOException is caught and returned as its message.
		/// </summary>
		public static string setData(int Row, string What)
		{
			try
			{

				//write the array
				string[] Data = new string[7];
				//an array to save the original data
				
				System.IO.StreamReader sr = new System.IO.StreamReader("data.tmsd");
				//read the information in the array
				for (int i = 0; i < 7; i++)
				{
					Data[i] = sr.ReadLine();
				}
				sr.Close();//i cant write in the same file so u should close it first
				//writing
				System.IO.StreamWriter sw = new System.IO.StreamWriter("data.tmsd");
				for (int i = 0; i < 7; i++)
				{
					if (i == (Row - 1))//(it starts with zero)
					{
						sw.WriteLine(What);
					}
					else
					{
						sw.WriteLine(Data[i]);
					}
				}
				sw.Close();
				return "Updated";
			}
			//on error
			catch (System.IO.IOException e)
			{
				return (e.Message);
			}
		}//end set data

		/// <summary>
		/// Reads the file twice: the first pass counts the lines to size the array, and the second
		/// pass fills it.
		/// </summary>
		public static string[] getAccounts()
		{
			StreamReader SR = new StreamReader("accounts.tmsd");
			int i = 0;
			while (SR.ReadLine() != null)
			{
				i++;
			}

			string[] accounts = new string[i];
			SR.Close();

			SR = new StreamReader("accounts.tmsd");
			string line = SR.ReadLine();
			i = 0;
			while (line != null)
			{
				accounts[i] = line;
				line = SR.ReadLine();
				i++;
			}
			SR.Close();
			return accounts;
		}//end getAccounts

		public static string getPass(string From)
		{
			StreamReader SR = new StreamReader(From);
			SR.ReadLine();
			string Pass = SR.ReadLine();
			SR.Close();
			// The stored password was encoded by strToAscii, and reversing the digits again
			// restores it, for example 97 to 79 and back to 97.
			return strToAscii(Pass);
		}//end get pass

		public static string getHost(string From)
		{
			StreamReader SR = new StreamReader(From);
			string Host = SR.ReadLine();
			SR.Close();
			return Host;
		}//end get host

		public static void deleteAccount(string account)
		{

			string[] allAccounts = IOManager.getAccounts();
			StreamWriter SW = new StreamWriter("accounts.tmsd");
			for (int i = 0; i < allAccounts.Length; i++)//all but not account
			{
				// Removes every line equal to the name, so duplicates disappear as well.
				if (allAccounts[i] != account)
				{
					SW.WriteLine(allAccounts[i]);
				}
			}
			SW.Close();
			//deleting the desired account's file
			File.Delete(account + ".tmsd");
		}//end deleteAccount

		public static void saveAccount(string user, string pass, string host, string NOM)
		{
			//writing the user in the accounts file
			StreamReader SR = new StreamReader("accounts.tmsd");
			string Accounts = SR.ReadToEnd();
			SR.Close();
			//write it back and to it add the new account
			StreamWriter SW = new StreamWriter("accounts.tmsd");
			// Rewrites the old contents unchanged, then appends the new user as the last line.
			SW.Write(Accounts);
			SW.WriteLine(user);
			SW.Close();


			//create the account's file
			SW = new StreamWriter(user + ".tmsd");

			//writing the host
			SW.WriteLine(host);

			//writing the pass after it was ashified in ascii
			SW.WriteLine(strToAscii(pass));

			SW.WriteLine(NOM);

			SW.Close();
		}//end save Account


		//a function that ashifies a string
		private static string strToAscii(string source)
		{
			char[] destination = source.ToCharArray();
			for (int i = 0; i < source.Length; i++)
			{
				destination[i] = toAscii(destination[i]);
			}
			return new string(destination);
		}//end strToAscii

		//a function that gets the ascii num of a char and reverses the order of its decimal digits
		private static char toAscii(char chr)
		{
			// Example 'a' is 97: the first loop gives powars 1. In the second loop, 7 times 10
			// gives 70, then 9 times 1 gives 79, which is 'O'.
			int no = Convert.ToInt32(chr);//make an int from the char

			//gets the number of powars of the number
			int powars = -1;//1's => 0 ; 10's => 1 : 100's => 2 
			// A code of 0 leaves powars at -1, skips the second loop and returns char 0.
			while (no != 0)
			{
				no /= 10;
				powars++;
			}
			//reseting the nums and starting again for the next step
			no = Convert.ToInt32(chr);
			int PTah = 1;//PTah = power of ten
			int answer = 0;
			//seperate the number into 1's 10's 100's
			while (no != 0)
			{
				PTah = 1;
				for (int i = powars; i > 0; i--)
				{
					PTah *= 10;
				}
				answer += (no % 10) * PTah;
				powars--;
				no /= 10;
			}
			return Convert.ToChar(answer);

		}//end toAscii
	}//end class
}//end namespace

using System;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.IO;
using System.Net.Security;
using System.Windows.Forms;
namespace SEM
{
    public class popMail
    {
        
        private TcpClient popServer;
        private SslStream popStream;
        private StreamReader popReader;
        private string popData, popTemp;
        private Byte[] popBData;
        private int NOM;
        Speecher myVoice; 

        /// <summary>
        /// Connects to the POP server specified with TLS Authentication, and uses the userName and password given to connect to the mail account and get messages
        /// </summary>
        /// <param name="hostName">The name of the POP server to connect to</param>
        /// <param name="userName">The user's username</param>
        /// <param name="password">The user's password</param>
        /// <returns>false if the account could not be reached or refused the user, after its message was shown</returns>
        public bool connect(string hostName,string userName, string password)
        {
            try
            {
                popServer = new TcpClient(hostName, 995);//The TCP client which establishes the connection with the server
                popStream = new SslStream(popServer.GetStream());//The Ssl Stream which transmits the commands and data the the server
                popStream.AuthenticateAsClient(hostName);//Authenticate as a client through Ssl method
                popReader = new StreamReader(popStream);//Opens a new stream reader to read commands and information from the server
                // The server greeting must be read before the USER command is sent, or each later
                // ReadLine would return the reply to the previous command.
                popReader.ReadLine();//Read the first line from the server => no real information apart from a command to start sending data to the server
                //now the user sends the username to the server, changing the popData string before every command ensures easier debugging and less confusion
                popData = "USER " + userName + Environment.NewLine;
                popBData = Encoding.UTF8.GetBytes(popData);
                popStream.Write(popBData, 0, popBData.Length);
                string returnedValue = (popReader.ReadLine());
                if (checkForError(returnedValue))
                    return false;
                popStream.Flush();
                
                popData = "PASS " + password + Environment.NewLine;
                popBData = Encoding.UTF8.GetBytes(popData);
                popStream.Write(popBData, 0, popBData.Length);
                returnedValue = (popReader.ReadLine());
                if (checkForError(returnedValue))//check if the server returned an error code
                    return false;
                popStream.Flush();
                // When the .tmsd file is missing, NOM stays 0, so the first update speaks every
                // message on the server.
                if (File.Exists(userName + ".tmsd"))
                {
                    NOM = IOManager.getNumber(userName + ".tmsd");
                }
            }
            catch (SocketException)
            {
                MessageBox.Show("Could not connect to this account please check the details and try again", "Error connecting to the account");
                return false;
            }
            return true;

        }
        /// <summary>
        /// Shows the error message if there was an error with the connection, and returns true then
        /// </summary>
        private bool checkForError(string returnedValue)
        {
           // Only replies starting with "-ERR" are shown, and the caller ends its command. A
           // reply shorter than four characters that is not "+OK" makes Substring throw.
           if (returnedValue !="+OK"&& returnedValue.Substring(0,4)=="-ERR")
            {
               MessageBox.Show(returnedValue,"Error");
               return true;
            }
            return false;
        }
        /// <summary>
        /// Connects to the mail account, but this time gets the host name, user name and password from the user file in which all these info is loaded from
        /// </summary>
        /// <param name="userName"></param>
        public bool connectFromFile(string userName)
        {
            string hostName, password;
            hostName =IOManager.getHost(userName + ".tmsd");
            password = IOManager.getPass(userName + ".tmsd");
            return connect(hostName, userName, password);
        }
        /// <summary>
        /// Closes all the streams and connections
        /// </summary>
        public void quit()
        {
            // The client is closed before the reader and stream that depend on it. There is nothing
            // to close if connect could not reach the server.
            if (popServer != null)
            {
                popServer.Close();
                popReader.Close();
                popStream.Close();
            }
        }
        /// <summary>
        /// Checks if there were any new messages a if yes speaks them with the specified voice
        /// </summary>
        /// <param name="from">The name of the user, required to know and save the last message id in the file</param>
        /// <param name="returnNo">if set to true it announces when there is no new mail</param>
        public void update(string from,bool returnNo)
        {
            myVoice=new Speecher();
            string statReturn = getStat();
            string[] message;
            statReturn = countMail(statReturn);
            int numOfMess = int.Parse(statReturn);
            // NOM holds the highest message number already spoken, loaded from the user's .tmsd
            // file. Only messages numbered NOM+1 up to the current count are read, and the file is
            // updated after each one so that a failure partway through does not repeat earlier
            // messages. When messages were deleted on the server, NOM falls to the current count,
            // so that the messages arriving after them are read.
            if (numOfMess < NOM)
            {
                NOM = numOfMess;
                IOManager.setNumber(NOM, from);
            }
            if (numOfMess > NOM)
            {
               NOM++;
               while (NOM <= numOfMess)
               {
                   
                   message = retrieveMail(NOM);
                   myVoice.newMail(message[0], message[1], message[2], message[3]);
                    
                   IOManager.setNumber(NOM, from);
                   // A new reader is created over the same SSL stream after each message, so any
                   // text the old reader had buffered is dropped.
                   popReader = new StreamReader(popStream);
                   NOM++;
               }
            }
            else
            {
                if (returnNo)
                {
                    myVoice.noMail();   
                }
            }
        }
        public string countMail(string stat)
        {
            int i = 4;
            // Scans from index 4 to the space after the count in a STAT reply of the form "+OK n
            // size". For "+OK 12 3400", i stops at 6 and Substring(3,3) gives " 12", which
            // int.Parse accepts. This throws if the reply has no second space.
            while (stat[i] != ' ')
            {
                i++;
            }
            return stat.Substring(3, i - 3);
        }
        public string getStat()
        {
           
            popData = "STAT" + Environment.NewLine;
            popBData = Encoding.ASCII.GetBytes(popData);
            popStream.Write(popBData, 0, popBData.Length);
            string returnedValue = (popReader.ReadLine());
            checkForError(returnedValue);
            return returnedValue;
        }
        /// <summary>
        /// Gets the message with the given id and speaks it loud, it uses user-defined voices to do so
        /// </summary>
        public void readMsg(int id)
        {
            
            string[] temp = retrieveMail(id);
            myVoice = new Speecher();
            if (temp != null)//null when the server has no such message
            myVoice.speakMail(temp[0], temp[1], temp[2], temp[3]);
        }

        public string showMsg(int id)
        {
            popData = "RETR " + id + Environment.NewLine;
            popBData = Encoding.UTF8.GetBytes(popData);
            popStream.Write(popBData, 0, popBData.Length);
            string tempString = "";
            popTemp = (popReader.ReadLine());
            if (popTemp.StartsWith("-ERR"))//there is no such message
                return popTemp;
            // Returns the raw RETR reply, including the "+OK" status line, up to but not including
            // the "." end marker.
            while (popTemp != null && popTemp != ".")
            {
                tempString = tempString + popTemp + Environment.NewLine;
                popTemp = (popReader.ReadLine());
            }
            return tempString;
        }
        /// <summary>
        /// Receives a message with the specified id from the mail server in the current connection
        /// </summary>
        /// <param name="id">The id of the message received from the server</param>
        /// <returns></returns>
        public string[] retrieveMail(int id)
        {
            string[] tempHeader = new string[4];
            tempHeader[3] = "";
            popData = "RETR " + id + Environment.NewLine;//Prepare a string with the command code
            popBData = Encoding.UTF8.GetBytes(popData);//Conver the string to byte array, ready to send
            popStream.Write(popBData, 0, popBData.Length);//Send the message through SSL stream
            popTemp = (popReader.ReadLine());//Read the next line from the server-> usually it is OK + message mos => check for error
            if (checkForError(popTemp))
                return null;
            
                while (popTemp != null && popTemp != ".")
                {
                    if (popTemp != "")
                    {

                        switch (popTemp[0])
                        {

                            case 'D':
                                // Only the first lines that carry the header's name fill it, so a
                                // Sender: header or a body line never replaces these fields.
                                if (popTemp.StartsWith("Date: ") && tempHeader[0] == null)
                                tempHeader[0] = popTemp.Substring(6);
                                break;
                            case 'F':
                                if (popTemp.StartsWith("From: ") && tempHeader[1] == null)
                                tempHeader[1] = popTemp.Substring(6);
                                break;
                            case 'S':
                                if (popTemp.StartsWith("Subject: ") && tempHeader[2] == null)
                                tempHeader[2] = popTemp.Substring(9);
                                break;
                            case 'C':
                                if (popTemp.Length >= 12 && popTemp.Substring(0, 12).ToLower() == "content-type")
                                {
                                    tempHeader[3] = getBody(popTemp);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    // Header scanning stops as soon as a text body has been found, or when a text
                    // part without a body reached the "." end marker. The loop below then drains the
                    // rest of the RETR reply up to ".", so the next command's reply is not read as
                    // leftover message lines.
                    if (tempHeader[3] == "" && popTemp != ".")
                    {
                        popTemp = (popReader.ReadLine());
                    }
                    else
                    {
                        break;
                    } 
                }//check if there is any info about attachments and stop the download
                while (popTemp != null && popTemp != ".")
                {
                    popTemp = (popReader.ReadLine());
                }
                // If no text/plain part was found, a fixed sentence is stored, so the spoken body
                // is never empty.
                if (tempHeader[3]=="")
                {
                tempHeader[3] = "This message contains non-text parts";
            }
                return tempHeader;
            
            
        }

        /// <summary>
        /// Extracts the body of thje message from a very complicated structure with a lot of boundaries and many many many lines.
        /// </summary>
        /// <param name="lastRow">The last row that was passed as the read from the server(should be content-type)</param>
        /// <returns></returns>
        private string getBody(string lastRow)
        {
            string tempString = lastRow;
            // Only a Content-Type line whose value starts at index 14 ("Content-Type: " is 14
            // characters) with "text/plain" is read as the body; any other content type returns an
            // empty string, so the caller keeps scanning the header lines.
            if (tempString.Length>=24&&tempString.Substring(14,10).ToLower() == "text/plain")
            {
                // Skips every line up to the first blank one, which ends this part's headers, so
                // header text never reaches the spoken body, or up to the end of a part with no body.
                tempString = "";
                popTemp = popReader.ReadLine();
                while (popTemp != null && popTemp != "" && popTemp != ".")
                {
                    popTemp = popReader.ReadLine();
                }
                while (popTemp == "")
                {
                    tempString = tempString + Environment.NewLine;
                    popTemp = popReader.ReadLine();
                }
                // The body ends at a line starting with "--" (a MIME boundary), at the "." end
                // marker, or at end of stream. The inner loop below absorbs the blank lines between
                // paragraphs.
                while (popTemp != null && !popTemp.StartsWith("--") && popTemp != ".")
                {
                    tempString = tempString + popTemp + Environment.NewLine;
                    popTemp = popReader.ReadLine();
                    while (popTemp == "")
                    {
                        popTemp = popReader.ReadLine();
                        tempString = tempString + Environment.NewLine;
                    }
                }
                return tempString;

            }
            return "";
        }

    }
}

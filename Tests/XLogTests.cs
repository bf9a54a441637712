/*
 * Checks XLog's two log files and its info mail. The logs are written into the working folder, and
 * the mail is caught by a small SMTP server that a thread runs on the loopback address at port 25.
 * The file names, sender and recipients that the assertions expect come from App.config, so the
 * assertions change with it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using EltaTix;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The info and error logs and the info mail, with the settings of App.config.
    /// </summary>
    public class XLogTests
    {
        [Fact]
        public void InfoAndErrorLogsGetTimestampedEntries()
        {
            // Both logs are removed first because the info assertion anchors on the whole file, so
            // a line left over from an earlier run would make it fail.
            File.Delete("TestInfo.log");
            File.Delete("TestError.log");
            Exception error;
            // Throwing and catching nests the two exceptions, giving an outer exception whose
            // InnerException is the ArgumentException, which the error log must then report in
            // turn.
            try
            {
                try
                {
                    throw new ArgumentException("内側");
                }
                catch (Exception inner)
                {
                    throw new InvalidOperationException("外側", inner);
                }
            }
            catch (Exception outer)
            {
                error = outer;
            }

            XLog.WriteInfo("開始");
            XLog.WriteErrorEx(error);

            // The whole info file must be one line: a bracketed timestamp of year/month/day
            // hour:minute:second.milliseconds, a space, the text, and one line end.
            Assert.Matches(@"^\[\d{4}/\d\d/\d\d \d\d:\d\d:\d\d\.\d{3}\] 開始\r?\n$", File.ReadAllText("TestInfo.log", Encoding.Default));
            string log = File.ReadAllText("TestError.log", Encoding.Default);
            Assert.Contains("# Unhandled exception.\r\nType: System.InvalidOperationException", log);
            Assert.Contains("Message: 外側", log);
            Assert.Contains("# Inner exception.\r\nType: System.ArgumentException", log);
            Assert.Contains("Message: 内側", log);
        }

        [Fact]
        public void SendMailSendsTheInfoMailToEveryRecipient()
        {
            StringBuilder received = new StringBuilder();
            TcpListener listener = new TcpListener(IPAddress.Loopback, 25);
            listener.Start();
            Thread server = new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                using (StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                {
                    writer.WriteLine("220 localhost");
                    bool data = false;
                    for (string line = reader.ReadLine(); line != null && !line.StartsWith("QUIT"); line = reader.ReadLine())
                    {
                        received.AppendLine(line);
                        // Once DATA is seen, body lines are recorded without a reply. The lone dot
                        // ends the body and gets 250, and it clears the flag because it does not
                        // start with DATA.
                        if (data && line != ".")
                        {
                            continue;
                        }
                        data = line.StartsWith("DATA");
                        writer.WriteLine(data ? "354 go on" : "250 OK");
                    }
                    writer.WriteLine("221 bye");
                }
            });
            server.Start();

            XLog.SendMail("detail");
            server.Join();
            listener.Stop();

            string mail = received.ToString();
            Assert.Contains("RCPT TO:<to1@localhost>", mail);
            Assert.Contains("RCPT TO:<to2@localhost>", mail);
            Assert.Contains("MAIL FROM:<eltatix@localhost>", mail);
            Assert.Contains("Subject: [Batch] Information MAIL!!", mail);
        }
    }
}

//*****************************************************************************
//                                  XLog.cs
// ログ出力クラス
//*****************************************************************************
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

using System.Configuration;
using System.Net.Mail;
using System.Net.Mime;
using Core.Common;

namespace EltaTix
{
	/// <summary>
	/// Static helpers that append timestamped lines to log files named in app settings and send
	/// information mail over SMTP.
	/// </summary>
	public class XLog
	{
		//-------------------------------------------------------------------------
		// 時刻の文字列を作成する
		//-------------------------------------------------------------------------
		public static string GetTimestampString()
		{
			DateTime dtDateTime = DateTime.Now;
			// The time is given to the second, then milliseconds padded to three digits, so 5 ms
			// gives ".005".
			string strTimestampString = dtDateTime.ToString("yyyy/MM/dd HH:mm:ss") + "." + dtDateTime.Millisecond.ToString("000");
			return strTimestampString;
		}
		//-------------------------------------------------------------------------
		// ログを出力する
		//-------------------------------------------------------------------------
		public static void WriteLog(String sfile, String msg)
		{
			try
			{
				// A null or empty path turns off this log, and nothing is written.
				if (sfile != null && sfile != "")
				{
					StreamWriter sw = null;
					try
					{
						// The file is opened in append mode with the system default encoding, and
						// it is opened and closed on every call.
						sw = new StreamWriter(sfile, true, System.Text.Encoding.Default);
						sw.WriteLine("[" + GetTimestampString() + "] " + msg);
					}
					finally
					{
						sw.Close();
					}
				}
			}
			catch { }

		}
		//-------------------------------------------------------------------------
		// INFOログを出力する
		//-------------------------------------------------------------------------
		public static void WriteInfo(String msg)
		{
			// The path is read from the InfoLogFile setting on each call.
			string strLogPath = XConfig.GetAppSetting("InfoLogFile");
			WriteLog(strLogPath, msg);
		}
		//-------------------------------------------------------------------------
		// ERRORログを出力する
		//-------------------------------------------------------------------------
		public static void WriteError(String msg)
		{
			// The path is read from the ErrorLogFile setting, so an unset value quietly drops
			// error logs.
			string strLogPath = XConfig.GetAppSetting("ErrorLogFile");
			WriteLog(strLogPath, msg);
		}
		//-------------------------------------------------------------------------
		// ERRORログ(ex)を出力する
		//-------------------------------------------------------------------------
		public static void WriteErrorEx(Exception ex)
		{
			string strMsg = null;
			// Appending to null works because string concatenation treats null as empty.
			strMsg += "ERROR\r\n";
			strMsg += "Domain: " + AppDomain.CurrentDomain.SetupInformation.ApplicationName + "\r\n\r\n";
			// An exception that was never thrown has no Source and no StackTrace; they are written
			// empty.
			strMsg += string.Format("# Unhandled exception.\r\nType: {0}\r\nSource: {1}\r\nMessage: {2}\r\nStackTrace: \r\n{3}\r\n\r\n",
				ex.GetType().FullName.ToString(),
				ex.Source,
				ex.Message.ToString(),
				ex.StackTrace);

			Exception e = ex;
			// Walks the InnerException chain and writes one block per level until it reaches one
			// with no inner exception.
			while ((e = e.InnerException) != null)
			{
				strMsg += string.Format("# Inner exception.\r\nType: {0}\r\nSource: {1}\r\nMessage: {2}\r\nStackTrace: \r\n{3}\r\n\r\n",
					e.GetType().FullName.ToString(),
					e.Source,
					e.Message.ToString(),
					e.StackTrace);
			}
			strMsg += "****************\r\n";

			WriteError(strMsg);
		}
		//-------------------------------------------------------------------------
		// INFOメールを送信する
		//-------------------------------------------------------------------------
		public static void SendMail(String msg)
		{
			// MailTo, MailFrom and SmtpServer come from app settings. Unlike WriteLog, this method
			// lets its failures propagate to the caller.
			string strMailTo = System.Configuration.ConfigurationManager.AppSettings["MailTo"];
			using (System.Net.Mail.MailMessage msgMail = new MailMessage())
			{
				msgMail.From = new MailAddress(System.Configuration.ConfigurationManager.AppSettings["MailFrom"]);

				msgMail.Subject = "[Batch] Information MAIL!!";
				// The body starts with the machine name and the local send time, then the caller's
				// message.
				msgMail.Body = "[Server] : " + System.Environment.MachineName + "\r\n[Date  ] : " + System.DateTime.Now + "\r\n\r\n[Detail] : \r\n" + msg;

				// MailTo holds several addresses separated by semicolons; each non-empty piece is
				// added as a recipient as it stands.
				foreach (string strAddress in strMailTo.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
				{
					msgMail.To.Add(strAddress);
				}

				using (SmtpClient smtpClient = new SmtpClient(System.Configuration.ConfigurationManager.AppSettings["SmtpServer"]))
				{
					smtpClient.Send(msgMail);
				}
			}
		}
	}
}

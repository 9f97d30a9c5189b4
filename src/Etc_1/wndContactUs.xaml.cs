/*
 * Dialog that mails the text typed into memoEdit1 through Gmail's SMTP server on port 587 with
 * SSL. The subject is the title passed to the constructor followed by " : Bug-Report". OK sends
 * the mail, reports success or failure in a message box, and closes the dialog.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MahApps.Metro.Controls;

using System.Net;
using System.Net.Mail;

using SmartLock.Etc_1.License_Manage;



namespace SmartLock.Etc_1
{
    /// <summary>
    /// wndContactUs.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class wndContactUs : MetroWindow
    {
        /// <summary>
        /// Kept only to build the mail subject when OK is clicked.
        /// </summary>
        string mainWindow_Title;

        public wndContactUs(string mainwidow_title)
        {
            InitializeComponent(); mainWindow_Title = mainwidow_title;
        }


        private void wndContactUs_Loaded(object sender, RoutedEventArgs e) { memoEdit1.Focus(); }


        private void btOk_Click(object sender, RoutedEventArgs e)
        {
            // Send runs synchronously on the UI thread, so the wait cursor is the only feedback
            // until the SMTP exchange finishes.
            Cursor = Cursors.Wait;

            string mailTitle = mainWindow_Title + " : " + "Bug-Report"; string mailContents = memoEdit1.Text;
            Send_Email_ToProgrammer(mailTitle, mailContents);

            Cursor = Cursors.Arrow;

            // Set to true whether or not sending succeeded, so the caller cannot learn the outcome
            // from ShowDialog.
            DialogResult = true;
            Close();
        }


        /// <summary>
        /// Cancel also reports true, so callers cannot tell it apart from OK.
        /// </summary>
        private void btCancel_Click(object sender, RoutedEventArgs e) { DialogResult = true; Close(); }


        /// <summary>
        /// 프로그램 제작자에게 메일 보내기
        /// </summary>
        public void Send_Email_ToProgrammer(string mail_title, string mail_contents_1)
        {
            MailMessage MMsg = new MailMessage();
            MMsg.From = new MailAddress("sender@mail.example");
            MMsg.To.Add("contact@mail.example");

            MMsg.Subject = mail_title;

            StringBuilder sb = new StringBuilder();
            sb.Append(mail_contents_1);

            MMsg.Body = sb.ToString();

            SmtpClient smtpClient = new SmtpClient("smtp.gmail.com", 587);
            smtpClient.UseDefaultCredentials = false;
            smtpClient.EnableSsl = true;
            smtpClient.Credentials = new NetworkCredential("sender@mail.example", "<SMTP_PASSWORD>");

            // Any send error only produces the failure box, and finally disposes the message and
            // the client in either case.
            try               { smtpClient.Send(MMsg); MessageBox.Show("전달완료", "smartLock", MessageBoxButton.OK, MessageBoxImage.Information); }
            catch (Exception e) { MessageBox.Show("전달실패", "smartLock", MessageBoxButton.OK, MessageBoxImage.Information); }
            finally           { MMsg.Dispose(); smtpClient.Dispose(); }
        }
    }
}

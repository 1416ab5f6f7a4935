/*
 * Shows modal windows and message boxes for errors and for asking the user for a tax number or an
 * exchange rate. ExceptionHandler writes the exception to the log through Utils.Log, then passes
 * it on to ShowException. The input dialogs return a marker value when the user does not confirm:
 * "*" from GetVatNumber and 0 from ArfolyamCsere.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Zenrira.Data;
using Zenrira.Nav.Core;
using Zenrira.Nav.Core.NAVClasses;
using Application = System.Windows.Application;

namespace navonline.wpf.Classes
{
    public class UIHelper
    {
        public static void ShowError(GeneralErrorResponse res)
        {
            ShowErrorWindow w = new ShowErrorWindow();
            w.SetData(res);
            w.ShowDialog();
        }

        public static void ShowException(Exception ex, string message)
        {
            string ExceptionMessage = ex.Message;
            string StackTrace = ex.StackTrace;

            // Only the first inner exception is added, and only when it has a non-empty message.
            // Its texts are appended with no separator.
            if (ex.InnerException != null && !string.IsNullOrEmpty(ex.InnerException.Message))
            {
                ExceptionMessage += ex.InnerException.Message;
                StackTrace += ex.InnerException.StackTrace;
            }

            // The caller's message, the exception messages and the stack traces are joined into
            // one text with no separators.
            MessageBox.Show(message + ExceptionMessage + StackTrace, "Figyelem", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public static void ExceptionHandler(Exception ex, string msg = "Hiba a müvelet végrehajtása közben")
        {
            Utils.Log(msg);
            Utils.Log(ex.Message);
            if (ex.InnerException != null && !string.IsNullOrEmpty(ex.InnerException.Message))
            {
                Utils.Log(ex.InnerException.Message);
            }
            Utils.Log(ex.StackTrace);
            
            // A closed connection swaps the shown message for a fixed connection-error text; the
            // original msg has already been logged above.
            if (ex.Message.Contains("connection was closed"))
            {
                msg = "Kapcsolódási hiba";
            }
            
            ShowException(ex, msg);
        }

        public static string GetVatNumber(string old)
        {
            SetTaxNumber taxnumwin = new SetTaxNumber();
            taxnumwin.taxnum   = old;
            // Only the text box gets the trimmed value; taxnum keeps the untrimmed input. A null
            // old throws here.
            taxnumwin.taxnumber.Text = old.Trim();

            taxnumwin.ShowDialog();
	        
            if (taxnumwin.ResultOK)
            {
                return taxnumwin.taxnum;
            }
            // "*" means the dialog was not confirmed, so callers can tell it apart from an entered
            // number.
            return "*";
        }

        public static void MessageMulti(List<String> lista)
        {
            MessageWindow w = new MessageWindow();
            w.MessageList = lista;
            w.set();
            w.ShowDialog();
        }

        public static decimal ArfolyamCsere()
        {
            SetDevizaArfolyam win = new SetDevizaArfolyam();
            win.ShowDialog();
            
            if (win.ResultOK)
            {
                return win.Arfolyam;
            }
            // 0 means the dialog was not confirmed, so callers must not treat it as a real rate.
            return 0;
        }
    }
}

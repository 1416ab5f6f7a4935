/*
 * Contract that builds a printable FixedDocument for one company and document id.
 */
using System.Windows.Documents;

namespace Zenrira.Document.Interfaces;

public interface IPrintManager
{
  FixedDocument CreateInvoice(int cegid, int bizonylatid);
}

/*
 * Code-behind of the XAML page template that PrintManager fills for each invoice page.
 */
using System.Windows.Controls;
using Zenrira.Bll.Dto;
using Zenrira.Data.Model;

namespace Zenrira.Document.Templates
{
    public partial class Szamla : Page
    {
        public Szamla()
        {
            InitializeComponent();
        }
    }
}

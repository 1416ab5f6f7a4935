/*
 * Builds the WPF table rows of a printed invoice and works out how line items are split across
 * pages. AddBiztetTableRow and AddAfareszletezoTableRow each append a new one-row Grid of
 * AddTableCell TextBlocks to a caller's StackPanel, so rows stack vertically and columns line up
 * only because every row uses the same fixed widths. GetItemCountsForPages is plain arithmetic
 * whose result sizes the pages.
 */
using System.Collections.Generic;
using System.Printing;
using System.Runtime;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Win32;
using Zenrira.Bll.Dto;
using Zenrira.Data.Model;

namespace Zenrira.Document.Managers
{
    public class BasePrintManager
    {
        private void AddTableHeader(StackPanel page, string headerText, Thickness margin)
        {
            var textBlock = new TextBlock
            {
                Text = headerText,
                FontSize = 16,
                FontWeight = FontWeights.Bold,
                Margin = margin
            };
            page.Children.Add(textBlock);
        }

        /// <summary>
        /// Builds one line-item row as its own nine-column Grid: 200 DIPs for megnevezes and 60 for
        /// each other column, 680 DIPs in all, which fits the 816-DIP page width PrintManager uses.
        /// </summary>
        protected void AddBiztetTableRow(StackPanel page, int rowIndex, t_biztet biztet)
        {
            var grid = new Grid();
            // #0.00 prints at least one integer digit and exactly two decimals in the current
            // culture, e.g. 0.5 becomes 0.50 and 1234.567 becomes 1234.57.
            var format = "#0.00";
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(200) }); // Megnevezes
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) }); // Mennyiseg
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) }); // Megyseg
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) }); // Egysegar
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) }); // Eladar
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) }); // Afakulcs
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) }); // Nettoertek
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) }); // Afaertek
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) }); // Bruttoertek

            // Add row data
            AddTableCell(grid, biztet.megnevezes, 0, rowIndex, HorizontalAlignment.Left);
            // Numbers are right-aligned and text left-aligned, so with a fixed two-decimal format
            // the decimal separators line up down each column.
            AddTableCell(grid, biztet.mennyiseg.ToString(format), 1, rowIndex, HorizontalAlignment.Right);
            AddTableCell(grid, biztet.megyseg, 2, rowIndex, HorizontalAlignment.Left);
            AddTableCell(grid, biztet.egysegar.ToString(format), 3, rowIndex, HorizontalAlignment.Right);
            AddTableCell(grid, biztet.eladar.ToString(format), 4, rowIndex, HorizontalAlignment.Right);
            // #0. rounds the rate to a whole number and prints no decimal separator, so 27.0 shows
            // as 27.
            AddTableCell(grid, biztet.afakulcs.ToString("#0."), 5, rowIndex, HorizontalAlignment.Right);
            AddTableCell(grid, biztet.nettoertek.ToString(format), 6, rowIndex, HorizontalAlignment.Right);
            AddTableCell(grid, biztet.afaertek.ToString(format), 7, rowIndex, HorizontalAlignment.Right);
            AddTableCell(grid, biztet.bruttoertek.ToString(format), 8, rowIndex, HorizontalAlignment.Right);

            var bottomBorderrow = new Border();
            // Set border position
            Grid.SetRow(bottomBorderrow, rowIndex);
            Grid.SetColumnSpan(bottomBorderrow, 3);
            grid.Children.Add(bottomBorderrow);
            page.Children.Add(grid);
        }

        /// <summary>
        /// Adds one row of four right-aligned, 100-DIP columns; the strings arrive already
        /// formatted, so the caller chooses number formats and any % sign.
        /// </summary>
        protected void AddAfareszletezoTableRow(StackPanel page, string column1, string column2, string column3, string column4, int rowIndex, Thickness margin)
        {
            var grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) }); // afakulcs
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) }); // nettoalap
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) }); // afaérték
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) }); //brutto érték

            // Add row data
            AddTableCell(grid, column1, 0, rowIndex,HorizontalAlignment.Right);
            AddTableCell(grid, column2, 1, rowIndex,HorizontalAlignment.Right);
            AddTableCell(grid, column3, 2, rowIndex,HorizontalAlignment.Right);
            AddTableCell(grid, column4, 3, rowIndex,HorizontalAlignment.Right);

            var bottomBorderrow = new Border();
            // Set border position
            Grid.SetRow(bottomBorderrow, rowIndex);
            Grid.SetColumnSpan(bottomBorderrow, 3);
            grid.Children.Add(bottomBorderrow);
            page.Children.Add(grid);
        }

        /// <summary>
        /// Puts a 12-point TextBlock into the given column and row; the 5-DIP margin keeps
        /// neighbouring cells apart.
        /// </summary>
        private void AddTableCell(Grid grid, string text, int columnIndex, int rowIndex,HorizontalAlignment horalign=HorizontalAlignment.Left)
        {
            var textBlock = new TextBlock
            {
                Text = text,
                FontSize = 12,
                Margin = new Thickness(5),
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = horalign
            };
            Grid.SetColumn(textBlock, columnIndex);
            Grid.SetRow(textBlock, rowIndex);

            grid.Children.Add(textBlock);
        }

        protected void ConvertXpsToPdf(string xpsFilePath, string pdfFilePath)
        {
        }

        /// <summary>
        /// Returns one entry per page giving its item count; every page but the last holds
        /// itemsonpage items and the last at most itemsonlastpage. With 24 and 16: 40 items gives
        /// [24, 16], 30 gives [24, 6], and 20 gives [20, 0].
        /// </summary>
        protected List<int> GetItemCountsForPages(int totalitemcount, int itemsonpage, int itemsonlastpage)
        {
            int totalItems = totalitemcount;
            List<int> itemsPerPage = new List<int>();

            // itemsonpage must be positive: if it is zero or less and totalitemcount exceeds
            // itemsonlastpage, totalItems never reaches zero and the loop does not end.
            while (totalItems > 0)
            {
                if (totalItems <= itemsonlastpage)
                {
                    itemsPerPage.Add(totalItems); // Last page gets remaining items
                    totalItems = 0;
                }
                else if (totalItems > itemsonpage)
                {
                    itemsPerPage.Add(itemsonpage); // Standard page gets a full page of items
                    totalItems -= itemsonpage;
                }
                else
                {
                    // Reached only when the rest is more than itemsonlastpage but no more than
                    // itemsonpage, so it fills a normal page and an empty final page follows.
                    itemsPerPage.Add(totalItems); // Remaining items do not fit on the last page
                    totalItems = 0;
                    itemsPerPage.Add(0); // Extra last page without items
                }
            }

            // A totalitemcount of zero or less skips the loop and yields an empty list, meaning no
            // pages.
            return itemsPerPage;
        }
    }
}

/*
 * Renders an invoice as a WPF FixedDocument of US Letter pages. CreateInvoice loads the document,
 * adds company settings and the print header of its document type, then CreateInvoiceDocument
 * splits the line items with GetItemCountsForPages. Each page binds a new Szamla template to its
 * own copy of the data, carrying page number, first/last flags and a slice of items; only the last
 * page gets VAT summary rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Printing;
using System.Runtime;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Win32;
using Zenrira.Bll.Dto;
using Zenrira.Bll.Interfaces;
using Zenrira.Data.Model;
using Zenrira.Document.Interfaces;
using Zenrira.Document.Templates;
using Zenrira.Dataproviders.Interfaces;

namespace Zenrira.Document.Managers
{
    public class PrintManager : BasePrintManager, IPrintManager
    {
        private readonly IBizonylatManager _bizonylatManager;
        private readonly ISystemprefManager _systemprefManager;
        private readonly IBiztipusDataprovider _biztipusDataprovider;

        public PrintManager(IBizonylatManager bizonylatManager, ISystemprefManager systemprefManager, IBiztipusDataprovider biztipusDataprovider)
        {
            _bizonylatManager = bizonylatManager;
            _systemprefManager = systemprefManager;
            _biztipusDataprovider = biztipusDataprovider;
        }

        public FixedDocument CreateInvoice(int cegid, int bizonylatid)
        {
            // The loaded DTO is changed in place before rendering, so every per-page copy made
            // later carries CegAdatok and nyomtatasfejlec.
            var document = _bizonylatManager.Get(cegid, bizonylatid);
            document.CegAdatok = _systemprefManager.Get(cegid);
            document.nyomtatasfejlec = _biztipusDataprovider.Get(cegid, document.bizfej.biztipus).nyomtatasfejlec;
            return CreateInvoiceDocument(document);
        }
        private FixedDocument CreateInvoiceDocument(BizonylatDto bizonylatDto)
        {
            FixedDocument fixedDocument = new FixedDocument();
            List<t_biztet> biztetitems = bizonylatDto.biztet;
            // Up to 24 items per page and at most 16 on the last; zero items gives no pages and an
            // empty document.
            List<int> itemCountsForPages = GetItemCountsForPages(bizonylatDto.biztet.Count, 24, 16);
            int numPages = itemCountsForPages.Count;
            // Set before the loop so each serialized copy carries the total page count.
            bizonylatDto.PageCount = numPages;
            for (int i = 0; i < numPages; i++)
            {
                // The JSON round trip gives each page its own DTO, so setting page flags and
                // biztet below leaves other pages untouched; the copy keeps only what
                // System.Text.Json serializes.
                string json = JsonSerializer.Serialize(bizonylatDto);
                var bizonylatDtoCopy = JsonSerializer.Deserialize<BizonylatDto>(json);
                bizonylatDtoCopy.PageNumber = i+1;
                bizonylatDtoCopy.IsLastPage = (i+1 == numPages);
                bizonylatDtoCopy.IsFirstPage = (i == 0);

                // Add the rows for biztet
                bizonylatDtoCopy.biztet = biztetitems.Skip(i*24).Take(24).ToList();

                FixedPage page = new FixedPage();
                // At 96 DIPs per inch the page is 816 by 1056 DIPs.
                page.Width = 8.5 * 96; // 8.5 inches in DIPs
                page.Height = 11 * 96; // 11 inches in DIPs
                StackPanel stackPanel = new StackPanel();
                // A new template per page, since its elements can sit on only one page.
                var template = new Zenrira.Document.Templates.Szamla();
                //detach the content from the template so it can be placed on the page
                template.container.Children.Remove(template.container.Children[0]);
                template.content.DataContext = bizonylatDtoCopy;
                for (int r = 0; r < bizonylatDtoCopy.biztet.Count; r++)
                    AddBiztetTableRow(template.panel_biztet, r, bizonylatDtoCopy.biztet[r]);
                if (bizonylatDtoCopy.IsLastPage)
                {
                    // VAT summary: rate, net, VAT, gross, formatted as the line rows are.
                    for (int r = 0; r < bizonylatDtoCopy.afareszletes.Count; r++)
                    {
                        var afa = bizonylatDtoCopy.afareszletes[r];
                        AddAfareszletezoTableRow(template.panel_afareszletezo,
                            afa.AfaKulcs.ToString("#0.") + "%", afa.NettoErtek.ToString("#0.00"),
                            afa.AfaErtek.ToString("#0.00"), afa.BruttoErtek.ToString("#0.00"),
                            r, new Thickness(0));
                    }
                }
                else
                {
                    // "Fizetendő" and the payable amount bound beside it belong to the last page
                    // only.
                    template.panel_osszesen.Visibility = Visibility.Collapsed;
                }
                // Relies on the removal above: WPF will not add an element that still has a
                // parent.
                stackPanel.Children.Add(template.content);

                page.Children.Add(stackPanel);
                PageContent content = new PageContent() { Child = page };
                fixedDocument.Pages.Add(content);
            }
            return fixedDocument;
        }
    }
}

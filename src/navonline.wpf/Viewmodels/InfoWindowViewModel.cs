/*
 * Backing data for the info window. The constructor fills only Apiendpoint, copied from
 * HttpUtil.api. The other properties stay null unless a caller sets them.
 */
using System;
using System.Collections.Generic;
using Laky.Core.Wpf.Wpf;
using Zenrira.Data.Model;
using Zenrira.Nav.Core.Http;

namespace navonline.wpf.Viewmodels
{
    public class InfoWindowViewModel : ViewModelBase
    {
        public string Apiendpoint { get; set; }
        public string Connectionstring { get; set; }
        public string OriginalConnectionString { get; set; }
        public List<t_bizfej> Items { get; set; }

        public InfoWindowViewModel()
        {
            Apiendpoint = HttpUtil.api;
            try
            {
            }
            catch (Exception)
            {
                //ignored
            }
        }
    }
}

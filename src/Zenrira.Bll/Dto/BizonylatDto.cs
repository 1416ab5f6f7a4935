/*
 * Carries one document between the managers and their callers: the t_bizfej header, the t_biztet
 * lines, the individual lines, a per-VAT-rate summary and the ids of source documents, along with
 * page and print-header data. Whether the document can be edited is derived from whyreadonly.
 */
using Zenrira.Bll.Models;
using Zenrira.Data.Model;

namespace Zenrira.Bll.Dto
{
    public class BizonylatDto
    {
        public int PageNumber { get; set; }
        public int PageCount { get; set; }
        public bool IsLastPage { get; set; }
        public bool IsFirstPage { get; set; }
        public SystemprefDto CegAdatok { get; set; }
        public string nyomtatasfejlec { get; set; }
        /// <summary>
        /// True exactly when whyreadonly is null, empty or whitespace. Get fills whyreadonly with
        /// the first reason isEditable finds, or null.
        /// </summary>
        public bool iseditable
        {
            get
            {
                return String.IsNullOrWhiteSpace(whyreadonly);
            }
        }
        public string whyreadonly { get; set; }
        public t_bizfej bizfej { get; set; }
        public List<t_biztet> biztet { get; set; }
        public List<t_biztetegyedi> biztetegyedi { get; set; }
        public List<AfaReszletezoInfo> afareszletes { get; set; }
        public List<int> forrasbizonylatok { get; set; }

        /// <summary>
        /// Starts with an empty header and empty line lists, but leaves forrasbizonylatok null.
        /// Save passes forrasbizonylatok on to the save provider as it is.
        /// </summary>
        public BizonylatDto()
        {
            bizfej = new t_bizfej();
            biztet = new List<t_biztet>();
            biztetegyedi = new List<t_biztetegyedi>();
            afareszletes = new List<AfaReszletezoInfo>();
        }

        /// <summary>
        /// Keeps the given lists themselves, not copies of them. afareszletes starts empty and is
        /// filled by the manager.
        /// </summary>
        public BizonylatDto(
            t_bizfej fej,
            List<t_biztet> tetelek,
            List<t_biztetegyedi> egyedi)
        {
            bizfej = fej;
            biztet = tetelek;
            biztetegyedi = egyedi;
            afareszletes = new List<AfaReszletezoInfo>();

        }
    }
}

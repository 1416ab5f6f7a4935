/*
 * Plain data holder for one record of settings: company fields plus nav_-prefixed strings, all
 * nullable and with no validation.
 */
namespace Zenrira.Bll.Dto
{
    public class SystemprefDto
    {
        public string? cegnev { get; set; }
        public string? cegadoszam { get; set; }
        public string? cegbankszla { get; set; }
        public string? cegutca { get; set; }
        public string? cegvaros { get; set; }
        public string? cegirsz { get; set; }

        /// <summary>
        /// The nav_ group holds credential and key strings as plain text properties.
        /// </summary>
        public string? nav_techuser { get; set; }
        public string? nav_techuserpass { get; set; }
        public string? nav_xmlkey { get; set; }
        public string? nav_exchangekey { get; set; }
    }
}

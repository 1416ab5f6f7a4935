/*
 * Backs a price-maintenance window for one item. SetCikkId loads the item and its recent purchases
 * and fills VAT-included copies of each net price, and it must run before any command because the
 * commands read Item without a null check. Recalc and RecalcFromBrutto take a price property name
 * as their parameter and use reflection to pair that Item property with this class's property of
 * the same name plus "_brutto". Margin properties are recomputed from the purchase price each time
 * they are read. SetPropertyChanges tells bound views to reread the values. Save stores the item
 * and signals that the window may close.
 */
using Laky.Core.Wpf.Wpf;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;
using System.Reflection;
using System.Windows.Input;

namespace Zenrira.App.ViewModels
{
    public class ArkarbantartoViewModel : ViewModelBase
    {
        private readonly ICikkDataprovider _cikkDataprovider;
        private readonly IBizonylatDataprovider _bizonylatDataprovider;

        public CikkDto? Item { get; set; }
        public List<BiztetForArazasDto> utolsobeszerzesek { get; set; }

        /// <summary>
        /// Margin percentage typed by the user and applied by Recalc to the purchase price.
        /// </summary>
        public decimal arres { get; set; }

        /// <summary>
        /// Gross prices equal the net price times (1 + afakulcs/100); only SetCikkId and Recalc
        /// recompute them from Item.
        /// </summary>
        public decimal beszar_brutto { get; set; }
        public decimal kiskerar_brutto { get; set; }
        public decimal nagykerar_brutto { get; set; }
        public decimal bruttoar_brutto { get; set; }
        public decimal ar1_brutto { get; set; }
        public decimal ar2_brutto { get; set; }

        public decimal beszar_arres { get; set; }
        /// <summary>
        /// These getters turn a missing Item price into 0, so a null price with a non-zero purchase
        /// price gives -100.
        /// </summary>
        public decimal kiskerar_arres => calcArres(Item?.kiskerar ?? 0);
        public decimal nagykerar_arres => calcArres(Item?.nagykerar ?? 0);
        public decimal bruttoar_arres { get; set; }
        public decimal ar1_arres => calcArres(Item?.ar1 ?? 0);
        public decimal ar2_arres => calcArres(Item?.ar2 ?? 0);
        public ICommand SaveCommand { get; set; }
        public ICommand RecalcCommand { get; set; }
        public ICommand RecalcAllCommand { get; set; }
        public ICommand RecalcFromBruttoCommand { get; set; }


        public ArkarbantartoViewModel(ICikkDataprovider cikkDataprovider, IBizonylatDataprovider bizonylatDataprovider)
        {
            _cikkDataprovider = cikkDataprovider;
            _bizonylatDataprovider = bizonylatDataprovider;

            SaveCommand = new RelayCommand(Save);
            RecalcCommand = new RelayCommand(Recalc);
            RecalcAllCommand = new RelayCommand(o =>
            {
                SetPropertyChanges();
            });
            RecalcFromBruttoCommand = new RelayCommand(RecalcFromBrutto);
        }

        /// <summary>
        /// Works out a net price from its gross copy: for "ar1", with ar1_brutto 1270 and afakulcs
        /// 27, 1270 / 1.27 gives 1000.00, which is written to Item.ar1. If either property is not
        /// found, nothing is written, but change notifications are still raised.
        /// </summary>
        private void RecalcFromBrutto(object obj)
        {
            var sourceField = (string)obj + "_brutto";
            var sourcePi = this.GetType().GetProperty(sourceField);
            if (sourcePi != null)
            {
                var brutto = (decimal)sourcePi.GetValue(this);
                var targetField = (string)obj;
                var targetPi = Item.GetType().GetProperty(targetField);
                if (targetPi != null)
                {
                    // Rounds to two decimals with midpoints away from zero.
                    var netto = Math.Round(brutto / (1 + (decimal)Item.afakulcs / 100), 2, MidpointRounding.AwayFromZero);
                    targetPi.SetValue(Item, netto);
                }
            }
            SetPropertyChanges();
        }

        /// <summary>
        /// Raises change notifications for the four gross prices, the four computed margins and
        /// Item.
        /// </summary>
        private void SetPropertyChanges()
        {
            OnPropertyChanged(() => nagykerar_brutto);
            OnPropertyChanged(() => kiskerar_brutto);
            OnPropertyChanged(() => ar1_brutto);
            OnPropertyChanged(() => ar2_brutto);

            OnPropertyChanged(() => nagykerar_arres);
            OnPropertyChanged(() => kiskerar_arres);
            OnPropertyChanged(() => ar1_arres);
            OnPropertyChanged(() => ar2_arres);

            OnPropertyChanged(() => Item);
        }

        /// <summary>
        /// Sets a net price from the purchase price plus the arres margin: with beszar 1000 and
        /// arres 25 it gets 1250.00, and with afakulcs 27 the gross copy is 1587.5. A missing
        /// purchase price counts as 0.
        /// </summary>
        private void Recalc(object obj)
        {
            var targetField = (string)obj;
            var targetPi = Item.GetType().GetProperty(targetField);
            if (targetPi != null)
            {
                var netto = Math.Round((Item.beszar ?? 0) * (1 + arres / 100), 2, MidpointRounding.AwayFromZero);
                targetPi.SetValue(Item, netto);

                var targetFieldBrutto = (string)obj + "_brutto";
                var targetPiBrutto = this.GetType().GetProperty(targetFieldBrutto);
                if (targetPiBrutto != null)
                {
                    // Unlike the net price, this gross value is not rounded.
                    var brutto = netto * (1 + (decimal)Item.afakulcs / 100);
                    targetPiBrutto.SetValue(this, brutto);
                }
            }

            SetPropertyChanges();
        }

        private void Save(object obj)
        {
            // Saved for the company the item was loaded for.
            _cikkDataprovider.Save(Item.ceg_id,Item);
            // Signals to the host that the window can close once the save call returns.
            OnWindowCanBeClosed();
        }

        /// <summary>
        /// Loads the item for the given company and id and fills the gross copies. A missing price
        /// becomes 0 here. It then loads the purchase list for the same pair.
        /// </summary>
        public void SetCikkId(int cegid, int cikk_id)
        {
            Item = _cikkDataprovider.GetByPk(cegid, cikk_id);
            beszar_brutto = (Item.beszar ?? 0) * (1 + (decimal)Item.afakulcs / 100);
            nagykerar_brutto = (Item.nagykerar ?? 0) * (1 + (decimal)Item.afakulcs / 100);
            kiskerar_brutto = (Item.kiskerar ?? 0) * (1 + (decimal)Item.afakulcs / 100);
            ar1_brutto = (Item.ar1 ?? 0) * (1 + (decimal)Item.afakulcs / 100);
            ar2_brutto = (Item.ar2 ?? 0) * (1 + (decimal)Item.afakulcs / 100);

            utolsobeszerzesek = _bizonylatDataprovider.GetLast10BeszerzesForArazas(cegid, cikk_id);
            OnPropertyChanged(() => utolsobeszerzesek);
            SetPropertyChanges();
        }

        /// <summary>
        /// Computes the margin as (price − purchase price) / purchase price × 100, rounded to two
        /// decimals: 1250 against 1000 gives 25.00. It returns 0 when there is no item or no price,
        /// and 100 when the purchase price is missing or zero.
        /// </summary>
        private decimal calcArres(decimal? basedOn)
        {
            int szazalek = 100;
            if (Item == null || !basedOn.HasValue)
                return 0;
            if (Item.beszar == null || Item.beszar == 0)
                return 100;

            return Math.Round(((basedOn - Item.beszar) / Item.beszar * szazalek) ?? 0, 2, MidpointRounding.AwayFromZero);
        }
    }
}

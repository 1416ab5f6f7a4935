/*
 * Wraps an error response for the error window and computes two display flags once, at
 * construction. Both lists in the response must be non-null, or construction throws.
 */
using Laky.Core.Wpf.Wpf;
using Zenrira.Nav.Core.NAVClasses;
using System.Linq;

namespace navonline.wpf.Viewmodels
{
    public class ShowErrorWindowViewModel : ViewModelBase
    {
        public GeneralErrorResponse Response { get; }

        public ShowErrorWindowViewModel(GeneralErrorResponse errorResponse)
        {
            Response = errorResponse;
            // OnlyWarning and ShowError are always exact negations of each other. For example, one
            // business message with code WARN and no technical messages gives OnlyWarning true and
            // ShowError false.
            OnlyWarning=!Response.BusinessValidationMessages.Any(p=>p.validationResultCode=="ERROR") && Response.TechnicalValidationMessages.Count==0;
            ShowError = Response.TechnicalValidationMessages.Count > 0 || Response.BusinessValidationMessages.Any(p => p.validationResultCode == "ERROR");
        }
        public bool OnlyWarning { get; }
        public bool ShowError { get; }
    }
}

/*
 * Tip display styles: a toast, or a confirm view with one or two buttons.
 */
namespace RenbeRio.Helper
{
    public enum EM_PopUpTipViewType
    {
        Toast,
        ConfirmViewOneBtn,
        ConfimViewTwoBtn,
    }
}

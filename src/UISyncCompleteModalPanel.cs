/*
 * Context with no behaviour of its own beyond requesting the modal-window display order.
 */
using UI.Context;
using UnityEngine;
public class UISyncCompleteModalPanel : BaseContext {
    public override UI.Context.ContextPreferredOrder preferredDisplayOrder {
        get {
            return ContextPreferredOrder.ModalWindow;
        }
    }
}

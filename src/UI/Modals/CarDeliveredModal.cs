/*
 * Shows a modal announcing a delivered car, with the car meta's name formatted into a localized
 * message. Nothing is shown when the id is null or no meta matches it.
 */
using DB;
using DB.Meta;
using DI;

namespace UI.Modals {
    public static class CarDeliveredModal {
        public static void Show(ContextOwner owner, int? carId) {
            if (carId != null) {
                var baseModel = DependencyInjector.Resolve<BaseModel>();
                var carMeta = baseModel.GetById<PlayerCarMetaGrom>(carId.Value);
                if (carMeta != null) {
                    UIModalWindowContext.ShowFormat(owner, null, "#ui_carDeliveredModal", "#ui_ok", null, carMeta.name);
                }
            }
        }
    }
}

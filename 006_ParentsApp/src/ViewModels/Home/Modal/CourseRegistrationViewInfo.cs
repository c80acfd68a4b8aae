/*
 * Carries the values passed to the course registration confirmation modal: the modal info model,
 * the icon number that selects the registration kind, and the customer number and registration
 * status that the modal forwards when it opens a web page.
 */
using ParentsApp.Models.ModalInfo;

#pragma warning disable CS1591

namespace ParentsApp.ViewModels.Home.Modal
{
    /// <summary>
    /// 講座登録確認モーダル画面に遷移する際のパラメータクラス
    /// </summary>
    public class CourseRegistrationViewInfo
    {
        public ModalInfoResponseDataModel Model { get; }
        public int IconNo { get; }
        public string CommonLoyalCustomerNumber { get; }
        public string RegistrationStatus { get; }

        /// <summary>
        /// Stores the arguments unchecked; IconNo must be one of the four registration ids, or the
        /// title lookup in CourseRegistrationViewModel throws.
        /// </summary>
        public CourseRegistrationViewInfo(ModalInfoResponseDataModel model, int iconNo, string commonLoyalCustomerNumber, string registrationStatus)
        {
            Model = model;
            IconNo = iconNo;
            CommonLoyalCustomerNumber = commonLoyalCustomerNumber;
            RegistrationStatus = registrationStatus;
        }
    }
}
#pragma warning restore CS1591

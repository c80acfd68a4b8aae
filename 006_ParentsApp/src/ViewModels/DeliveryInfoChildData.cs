/*
 * Holds one child's delivery-information record as a bindable view model. The constructor copies
 * each value of a ChildKeyInfoModel into a property whose setter stores it and raises a change
 * notification through ViewModelBase. The nickname alone is wrapped in a ValidatableObject that
 * carries a JWordRule, and a fiscal-year comment is read from FiscalYearModel. ParentSerial and
 * BadgeNews are not taken from the model, so they start as null and 0.
 */
using ParentsApp.Common;
using ParentsApp.Models.FiscalDateTime;
using ParentsApp.Validations;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels
{
    public class DeliveryInfoChildData : ViewModelBase
    {
        //インデックス
        private int index;
        //アプリ連携区分
        private string applicationKubun;
        //保護者加盟店識別番号
        private string parentSerial;
        //児童加盟店識別番号
        private string childSerial;
        //お子さまニックネーム
        private ValidatableObject<string> nickName;
        //学年
        private string schoolYear;
        //スタイルコード
        private string styleCode;
        //商品ラインコード
        private string productLineCode;
        //リンク順
        private string linkOrder;
        //お客様番号
        private string customerNumber;
        //状態
        private string registrationStatus;
        //児童連絡先姓
        private string familyName;
        //児童連絡先名
        private string firstName;
        //児童連絡先姓カナ
        private string familyNameKana;
        //児童連絡先名カナ
        private string firstNameKana;
        //生年月日
        private string birthday;
        //新着バッジフラグ
        private int badgeNews;
        //学習タイプ診断結果コード
        public string StudyTypeDiagnosisResultCode;

        /// <summary>
        /// This initialiser runs before the constructor body, which then sets the same value again
        /// through the property. Nothing in this class refreshes it later, so it keeps whatever
        /// FiscalYearModel held when the object was built.
        /// </summary>
        private string fiscalYearSwichComment = FiscalYearModel.FiscalYearSwitchComment;

        /// <summary>
        /// child must not be null. Every value is read from it, so a null argument throws
        /// NullReferenceException right after the nickname wrapper is built. index is 0 when the
        /// caller leaves it out.
        /// </summary>
        public DeliveryInfoChildData(Models.Family.ChildKeyInfoModel child, int index = 0)
        {
            // The backing field is filled directly because the NickName getter returns it, and the
            // next statement needs a non-null object to attach the rule to.
            nickName = new ValidatableObject<string>();
            NickName.Validations.Add(new JWordRule<string>
            {
                ValidationMessage = Const.NICKNAME_VALIDATION_FORMAT_ERROR
            });
            // The rest of the assignments go through the property setters, so each one raises its
            // own PropertyChanged.
            Index = index;
            ApplicationKubun = child.ApplicationKubun;
            ChildSerial = child.ChildSerial;
            // Only Value is assigned, so the wrapper and the rule added above stay in place. The
            // string comes from the model unchanged.
            NickName.Value = child.NickName;
            SchoolYear = child.SchoolYear;
            StyleCode = child.StyleCode;
            ProductLineCode = child.ProductLineCode;
            LinkOrder = child.LinkOrder;
            CustomerNumber = child.CustomerNumber;
            RegistrationStatus = child.RegistrationStatus;
            FamilyName = child.FamilyName;
            FirstName = child.FirstName;
            FamilyNameKana = child.FamilyNameKana;
            FirstNameKana = child.FirstNameKana;
            Birthday = child.Birthday;
            FiscalYearSwichComment = FiscalYearModel.FiscalYearSwitchComment;
            // StudyTypeDiagnosisResultCode is a public field rather than a property, so neither
            // this write nor any later one raises PropertyChanged.
            StudyTypeDiagnosisResultCode = child.StudyTypeDiagnosisResultCode;
        }
        public string FiscalYearSwichComment
        {
            get { return fiscalYearSwichComment; }
            set
            {
                // Like every setter below, this raises the notification on each assignment, even
                // when the new value equals the old one.
                fiscalYearSwichComment = value;
                // The lambda names the property by reference rather than by string, so renaming
                // the property in code carries over to the notification.
                RaisePropertyChanged(() => FiscalYearSwichComment);
            }
        }

        //インデックス
        public int Index
        {
            get { return index; }
            set
            {
                index = value;
                RaisePropertyChanged(() => Index);
            }
        }

        //アプリ連携区分
        public string ApplicationKubun
        {
            get { return applicationKubun; }
            set
            {
                applicationKubun = value;
                RaisePropertyChanged(() => ApplicationKubun);
            }
        }

        //保護者加盟店識別番号
        public string ParentSerial
        {
            get { return parentSerial; }
            // The constructor never sets this, so it stays null until a caller assigns it.
            set 
            {
                parentSerial = value;
                RaisePropertyChanged(() => ParentSerial);
            }
        }

        //お子さまニックネーム
        public ValidatableObject<string> NickName
        {
            get { return nickName; }
            set
            {
                // Replacing the whole object drops the JWordRule attached in the constructor,
                // unless the new object carries rules of its own.
                nickName = value;
                RaisePropertyChanged(() => NickName);
            }
        }

        //児童加盟店識別番号
        public string ChildSerial
        {
            get { return childSerial; }
            set
            {
                childSerial = value;
                RaisePropertyChanged(() => ChildSerial);
            }
        }

        //学年
        public string SchoolYear
        {
            get { return schoolYear; }
            set
            {
                schoolYear = value;
                RaisePropertyChanged(() => SchoolYear);
            }
        }

        //スタイルコード
        public string StyleCode
        {
            get { return styleCode; }
            set
            {
                styleCode = value;
                RaisePropertyChanged(() => StyleCode);
            }
        }

        //商品ラインコード
        public string ProductLineCode
        {
            get { return productLineCode; }
            set
            {
                productLineCode = value;
                RaisePropertyChanged(() => ProductLineCode);
            }
        }

        //リンク順
        public string LinkOrder
        {
            get { return linkOrder; }
            set
            {
                linkOrder = value;
                RaisePropertyChanged(() => LinkOrder);
            }
        }

        //お客様番号
        public string CustomerNumber
        {
            get { return customerNumber; }
            set
            {
                customerNumber = value;
                RaisePropertyChanged(() => CustomerNumber);
            }
        }

        //状態
        public string RegistrationStatus
        {
            get { return registrationStatus; }
            set
            {
                registrationStatus = value;
                RaisePropertyChanged(() => RegistrationStatus);
            }
        }

        //児童連絡先姓
        public string FamilyName
        {
            get { return familyName; }
            set
            {
                familyName = value;
                RaisePropertyChanged(() => FamilyName);
            }
        }

        //児童連絡先名
        public string FirstName
        {
            get { return firstName; }
            set
            {
                firstName = value;
                RaisePropertyChanged(() => FirstName);
            }
        }

        //児童連絡先姓カナ
        public string FamilyNameKana
        {
            get { return familyNameKana; }
            set
            {
                familyNameKana = value;
                RaisePropertyChanged(() => FamilyNameKana);
            }
        }

        //児童連絡先名カナ
        public string FirstNameKana
        {
            get { return firstNameKana; }
            set
            {
                firstNameKana = value;
                RaisePropertyChanged(() => FirstNameKana);
            }
        }

        //生年月日
        public string Birthday
        {
            get { return birthday; }
            set
            {
                birthday = value;
                RaisePropertyChanged(() => Birthday);
            }
        }

        //新着バッジフラグ
        public int BadgeNews
        {
            get { return badgeNews; }
            // This is not copied from the child model, so it reads 0 until a caller assigns it.
            set
            {
                badgeNews = value;
                RaisePropertyChanged(() => BadgeNews);
            }
        }
    }
}

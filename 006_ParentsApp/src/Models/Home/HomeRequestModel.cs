/*
 * Defines the home request body sent as JSON, and UserInfo, a read-only snapshot of the
 * prefecture, interests, child key and guardian serial. UserInfo offers two comparisons. One
 * checks the child serial alone, and the other checks every held value, so callers can tell
 * whether a different child was picked or whether anything that shapes the request changed.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using ParentsApp.Common;
using ParentsApp.Models.Child;
using ParentsApp.Models.Family;

namespace ParentsApp.Models.Home
{
    /// <summary>
    /// Serialized with the JSON names given by JsonProperty, not the C# property names.
    /// </summary>
    public class HomeRequestModel
    {
        [JsonProperty("parentInterestList")]
        public List<InterestTypeModel> Interests { get; set; }

        [JsonProperty("prefectureCode")]
        public string PrefCode { get; set; }

        [JsonProperty("childrenList")]
        public List<ChildRequestModel> Children { get; set; }
    }

    public class UserInfo
    {
        /// <summary>
        /// Stores the given references as they are. The interests list is the caller's own
        /// instance, so later changes to it show through here.
        /// </summary>
        public UserInfo(string prefCode, List<InterestTypeModel> interests, ChildKeyInfoModel child, string parentSerial)
        {
            PrefCode = prefCode;
            Interests = interests;
            Child = child;
            ParentSerial = parentSerial;
        }

        public string PrefCode { get; }

        public List<InterestTypeModel> Interests { get; }

        public ChildKeyInfoModel Child { get; }

        public string ParentSerial { get; }

        /// <summary>
        /// 引数に渡された保護者情報と、ChildSerialが等しいかをチェックする。
        /// </summary>
        /// <param name="other">ユーザー情報</param>
        /// <returns>子供回線番号が等しい場合はtrueを返す</returns>
        public bool EqualChildSerial(UserInfo other)
        {
            // A null argument counts as a different child.
            if (other == null)
            {
                return false;
            }

            var isEqual = Child.ChildSerial == other.Child.ChildSerial;
            return isEqual;
        }

        /// <summary>
        /// 引数に渡された保護者情報と、プロパティが等しいかをチェックする。
        /// </summary>
        /// <param name="other">ユーザー情報</param>
        /// <returns>すべてのプロパティが等しい場合はtrueを返す</returns>
        public bool Equals(UserInfo other)
        {
            if (other == null)
            {
                return false;
            }

            // Interest codes are compared in sequence, so the same codes in a different order
            // count as a change.
            var isEqualProfile =
                PrefCode == other.PrefCode &&
                Interests.Select(x => x.InterestTypeCode).SequenceEqual(other.Interests.Select(x => x.InterestTypeCode));

            // Only these four child fields take part; any other field of ChildKeyInfoModel is
            // ignored.
            var isEqualChild =
                other.Child.ChildSerial == Child.ChildSerial &&
                other.Child.AppSerial == Child.AppSerial &&
                other.Child.SchoolYear == Child.SchoolYear &&
                other.Child.StyleCode == Child.StyleCode;

            var isEqual =
                isEqualProfile &&
                isEqualChild &&
                other.ParentSerial == ParentSerial;

            return isEqual;
        }
    }
}

/*
 * Converts a child's stored school-year and style codes into an EnqueteModel and back, and sends
 * two registration tracking events through TealiumSettings. CreateEnqueteModel and
 * SetEnqueteModelFromChildrenmodel read the codes into School, Grade, IsTaking, ChallengeTaking
 * and ChallengeType. GetChildKeyToEnqueteModel chains those two and stops when the year code is
 * unknown. GetSchoolYearTypeValue and GetStyleTypeValue go the other way through the per-school
 * grade switches and the style switch. Each of those reverse lookups yields an empty string for
 * input it does not recognise, and no member changes instance state.
 */
using CommunityToolkit.Maui.Core;
using ParentsApp.Common;
using ParentsApp.Models;
using ParentsApp.Models.Family;
using ParentsApp.Models.Types;

namespace ParentsApp.ViewModelHelpers;

public class ChildEnqueteConfirmViewModelHelper
{
    public readonly int NYUYOJI_INDEX_OFFSET = 6;

    #region イベント名
    //設定登録
    private readonly string eventRegistSettingName = "event_regist_setting_info";
    //こども登録
    private readonly string eventRegistChildName = "event_regist_setting_child";
    #endregion

    /// <summary>
    /// CheckChildSerial treats this serial value the same as a missing one.
    /// </summary>
    private readonly string serial0 = "0";

    /// <summary>
    /// Builds one parameter dictionary for the settings event and sends it, then sends the child
    /// event with a single fixed parameter. Keys are numbered from 1 in list order, so two children
    /// give child1_grade, child1_style, child2_grade and child2_style, plus child-number 2 and
    /// regist_settingcomplete. A null entry is not skipped: it passes null to
    /// ConvertToProductLineCode and stores a null style value. The empty catch swallows any
    /// exception, including one from a null list, so tracking never interrupts the caller; if the
    /// first TrackEvent throws, the second is not sent.
    /// </summary>
    public void MeasureEvent(List<ChildKeyInfoModel> children)
    {
        try
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();

            // The index-based keys are unique per child, so Dictionary.Add cannot hit a duplicate
            // key in this loop.
            for (int i = 0; i < children.Count; i++)
            {
                var gradeCode = SchoolYearType.ConvertToProductLineCode(children[i]?.SchoolYear).ToString();
                dic.Add($"child{i + 1}_grade", gradeCode);
                dic.Add($"child{i + 1}_style", children[i]?.StyleCode);
            }

            //こどもがいれば人数を入れる
            if (children.Count > 0)
                dic.Add("child-number", children.Count);

            // This fixed flag is added even when the list is empty, so an empty list still
            // produces a settings event with only this parameter.
            dic.Add("regist_settingcomplete", "regist_settingcomplete");

            // The settings event is sent before the child event.
            TealiumSettings.TrackEvent(eventRegistSettingName, dic);
            TealiumSettings.TrackEvent(eventRegistChildName, new Dictionary<string, object>() { { "regist_child", "regist_child" } });

        }
        catch
        {
        }
    }

    /// <summary>
    /// Chooses the grade switch that matches School and returns its code. Kousotsu ignores Grade
    /// and always gives K4. A null model, or a School with no branch, returns an empty string.
    /// Example: School Chugaku with Grade2nd goes to GetChugakuSchoolYearTypeValue and yields C2.
    /// </summary>
    public string GetSchoolYearTypeValue(EnqueteModel childEnqute)
    {
        string schoolYearType = string.Empty;

        if (childEnqute == null)
        {
            return schoolYearType;
        }

        if (childEnqute.School == TypeEnum.School.Nyuyoji)
        {
            schoolYearType = GetNyuyojiSchoolYearTypeValue(childEnqute.Grade);
        }
        else if (childEnqute.School == TypeEnum.School.Shougaku)
        {
            schoolYearType = GetShogakuSchoolYearTypeValue(childEnqute.Grade);
        }
        else if (childEnqute.School == TypeEnum.School.Chugaku)
        {
            schoolYearType = GetChugakuSchoolYearTypeValue(childEnqute.Grade);
        }
        else if (childEnqute.School == TypeEnum.School.Koukou)
        {
            schoolYearType = GetKoukouSchoolYearTypeValue(childEnqute.Grade);
        }
        else if (childEnqute.School == TypeEnum.School.Kousotsu)
        {
            schoolYearType = SchoolYearType.K4.Value;
        }

        return schoolYearType;
    }

    /// <summary>
    /// A null model and a model with IsTaking false both give NotTaken. Only a taking model
    /// consults ChallengeType, and an unmatched type there gives an empty string.
    /// </summary>
    public string GetStyleTypeValue(EnqueteModel childEnqute)
    {
        string styleType = string.Empty;

        if (childEnqute != null && childEnqute.IsTaking)
        {
            styleType = GetChallengeStyleTypeValue(childEnqute.ChallengeType);
        }
        else
        {
            styleType = StyleType.NotTaken.Value;
        }

        return styleType;
    }

    /// <summary>
    /// 園児科目取込（送信データ）
    /// </summary>
    public string GetNyuyojiSchoolYearTypeValue(TypeEnum.Grade type)
    {
        // Each AgeXtoY member maps to the code for the older age, so Age0to1 gives M1 and Age5to6
        // gives M6, while Age0 alone gives M0. Any other Grade, such as Grade1st, returns empty.
        string nyuyoji = string.Empty;

        switch (type)
        {
            case TypeEnum.Grade.Age0://0歳
                nyuyoji = SchoolYearType.M0.Value;
                break;
            case TypeEnum.Grade.Age0to1://1歳
                nyuyoji = SchoolYearType.M1.Value;
                break;
            case TypeEnum.Grade.Age1to2://2歳
                nyuyoji = SchoolYearType.M2.Value;
                break;
            case TypeEnum.Grade.Age2to3://3歳
                nyuyoji = SchoolYearType.M3.Value;
                break;
            case TypeEnum.Grade.Age3to4://4歳
                nyuyoji = SchoolYearType.M4.Value;
                break;
            case TypeEnum.Grade.Age4to5://5歳
                nyuyoji = SchoolYearType.M5.Value;
                break;
            case TypeEnum.Grade.Age5to6://6歳
                nyuyoji = SchoolYearType.M6.Value;
                break;
            default:
                break;
        }

        return nyuyoji;
    }

    /// <summary>
    /// 学年取込（送信データ）
    /// </summary>
    public string GetShogakuSchoolYearTypeValue(TypeEnum.Grade type)
    {
        // Grade1st through Grade6th map to S1 through S6. Age grades fall to the default and
        // return empty.
        string shogaku = string.Empty;

        switch (type)
        {
            case TypeEnum.Grade.Grade1st://　1年生
                shogaku = SchoolYearType.S1.Value;
                break;
            case TypeEnum.Grade.Grade2nd://　2年生
                shogaku = SchoolYearType.S2.Value;
                break;
            case TypeEnum.Grade.Grade3rd://　3年生
                shogaku = SchoolYearType.S3.Value;
                break;
            case TypeEnum.Grade.Grade4th://　4年生
                shogaku = SchoolYearType.S4.Value;
                break;
            case TypeEnum.Grade.Grade5th://　5年生
                shogaku = SchoolYearType.S5.Value;
                break;
            case TypeEnum.Grade.Grade6th://　6年生
                shogaku = SchoolYearType.S6.Value;
                break;
            default:
                break;
        }
        return shogaku;
    }

    /// <summary>
    /// 学年取込（送信データ）
    /// </summary>
    public string GetChugakuSchoolYearTypeValue(TypeEnum.Grade type)
    {
        // Only the first three grades have a code, so Grade4th and above, or any age grade, return
        // empty. The same Grade members serve every school, so School in the caller decides which
        // code family applies.
        string chugaku = string.Empty;

        switch (type)
        {
            case TypeEnum.Grade.Grade1st://　1年生
                chugaku = SchoolYearType.C1.Value;
                break;
            case TypeEnum.Grade.Grade2nd://　2年生
                chugaku = SchoolYearType.C2.Value;
                break;
            case TypeEnum.Grade.Grade3rd://　3年生
                chugaku = SchoolYearType.C3.Value;
                break;
            default:
                break;
        }
        return chugaku;
    }

    /// <summary>
    /// 学年取込（送信データ）
    /// </summary>
    public string GetKoukouSchoolYearTypeValue(TypeEnum.Grade type)
    {
        // Only Grade1st to Grade3rd map, giving K1 to K3. Graduates never reach this switch,
        // because GetSchoolYearTypeValue returns K4 for them without reading Grade.
        string koukou = string.Empty;

        switch (type)
        {
            case TypeEnum.Grade.Grade1st://　1年生
                koukou = SchoolYearType.K1.Value;
                break;
            case TypeEnum.Grade.Grade2nd://　2年生
                koukou = SchoolYearType.K2.Value;
                break;
            case TypeEnum.Grade.Grade3rd://　3年生
                koukou = SchoolYearType.K3.Value;
                break;
            default:
                break;
        }
        return koukou;
    }

    /// <summary>
    /// 受講スタイル取込（送信データ）
    /// </summary>
    public string GetChallengeStyleTypeValue(TypeEnum.ChallengeType type)
    {
        // Each handled ChallengeType maps to exactly one StyleType code, the reverse of the
        // StyleCode chain in SetEnqueteModelFromChildrenmodel. Any other value returns empty.
        string style = string.Empty;

        switch (type)
        {
            case TypeEnum.ChallengeType.ChildChallenge:
                style = StyleType.KodomoChallenge.Value;
                break;
            case TypeEnum.ChallengeType.ElementaryChallenge:
                style = StyleType.SChallenge.Value;
                break;
            case TypeEnum.ChallengeType.ElementaryTouch:
                style = StyleType.SChallengeTouch.Value;
                break;
            case TypeEnum.ChallengeType.ElementaryBoth:
                style = StyleType.SChallengeBoth.Value;
                break;
            case TypeEnum.ChallengeType.MiddleOriginal:
                style = StyleType.COriginal.Value;
                break;
            case TypeEnum.ChallengeType.MiddleHybrid:
                style = StyleType.CHybrid.Value;
                break;
            case TypeEnum.ChallengeType.MiddleAndHigh:
                style = StyleType.CKcombined.Value;
                break;
            case TypeEnum.ChallengeType.HighSchool:
                style = StyleType.KBasic.Value;
                break;
            default:
                break;
        }
        return style;
    }

    /// <summary>
    /// Returns null when the year code is not recognised, and in that case the style code is never
    /// read. Otherwise the same instance is filled with style data and returned.
    /// </summary>
    public EnqueteModel GetChildKeyToEnqueteModel(ChildKeyInfoModel model)
    {
        EnqueteModel enquete = CreateEnqueteModel(model);

        if (enquete != null)
        {
            enquete = SetEnqueteModelFromChildrenmodel(model, enquete);
        }

        return enquete;
    }

    /// <summary>
    /// Matches SchoolYear against each code with case-sensitive string equality and sets School and
    /// Grade. The model must not be null, because SchoolYear is read unconditionally. K4 sets only
    /// School and leaves Grade at whatever a new EnqueteModel holds. The not-selected code is
    /// compared through ToString rather than Value, and it gets the same School and Grade as M0.
    /// </summary>
    public EnqueteModel CreateEnqueteModel(ChildKeyInfoModel model)
    {
        EnqueteModel enquete = new EnqueteModel();

        if (model.SchoolYear == SchoolYearType.M0.Value)
        {
            enquete.School = TypeEnum.School.Nyuyoji;
            enquete.Grade = TypeEnum.Grade.Age0;
        }
        else if (model.SchoolYear == SchoolYearType.M1.Value)
        {
            enquete.School = TypeEnum.School.Nyuyoji;
            enquete.Grade = TypeEnum.Grade.Age0to1;
        }
        else if (model.SchoolYear == SchoolYearType.M2.Value)
        {
            enquete.School = TypeEnum.School.Nyuyoji;
            enquete.Grade = TypeEnum.Grade.Age1to2;
        }
        else if (model.SchoolYear == SchoolYearType.M3.Value)
        {
            enquete.School = TypeEnum.School.Nyuyoji;
            enquete.Grade = TypeEnum.Grade.Age2to3;
        }
        else if (model.SchoolYear == SchoolYearType.M4.Value)
        {
            enquete.School = TypeEnum.School.Nyuyoji;
            enquete.Grade = TypeEnum.Grade.Age3to4;
        }
        else if (model.SchoolYear == SchoolYearType.M5.Value)
        {
            enquete.School = TypeEnum.School.Nyuyoji;
            enquete.Grade = TypeEnum.Grade.Age4to5;
        }
        else if (model.SchoolYear == SchoolYearType.M6.Value)
        {
            enquete.School = TypeEnum.School.Nyuyoji;
            enquete.Grade = TypeEnum.Grade.Age5to6;
        }
        else if (model.SchoolYear == SchoolYearType.S1.Value)
        {
            enquete.School = TypeEnum.School.Shougaku;
            enquete.Grade = TypeEnum.Grade.Grade1st;
        }
        else if (model.SchoolYear == SchoolYearType.S2.Value)
        {
            enquete.School = TypeEnum.School.Shougaku;
            enquete.Grade = TypeEnum.Grade.Grade2nd;
        }
        else if (model.SchoolYear == SchoolYearType.S3.Value)
        {
            enquete.School = TypeEnum.School.Shougaku;
            enquete.Grade = TypeEnum.Grade.Grade3rd;
        }
        else if (model.SchoolYear == SchoolYearType.S4.Value)
        {
            enquete.School = TypeEnum.School.Shougaku;
            enquete.Grade = TypeEnum.Grade.Grade4th;
        }
        else if (model.SchoolYear == SchoolYearType.S5.Value)
        {
            enquete.School = TypeEnum.School.Shougaku;
            enquete.Grade = TypeEnum.Grade.Grade5th;
        }
        else if (model.SchoolYear == SchoolYearType.S6.Value)
        {
            enquete.School = TypeEnum.School.Shougaku;
            enquete.Grade = TypeEnum.Grade.Grade6th;
        }
        else if (model.SchoolYear == SchoolYearType.C1.Value)
        {
            enquete.School = TypeEnum.School.Chugaku;
            enquete.Grade = TypeEnum.Grade.Grade1st;
        }
        else if (model.SchoolYear == SchoolYearType.C2.Value)
        {
            enquete.School = TypeEnum.School.Chugaku;
            enquete.Grade = TypeEnum.Grade.Grade2nd;
        }
        else if (model.SchoolYear == SchoolYearType.C3.Value)
        {
            enquete.School = TypeEnum.School.Chugaku;
            enquete.Grade = TypeEnum.Grade.Grade3rd;
        }
        else if (model.SchoolYear == SchoolYearType.K1.Value)
        {
            enquete.School = TypeEnum.School.Koukou;
            enquete.Grade = TypeEnum.Grade.Grade1st;
        }
        else if (model.SchoolYear == SchoolYearType.K2.Value)
        {
            enquete.School = TypeEnum.School.Koukou;
            enquete.Grade = TypeEnum.Grade.Grade2nd;
        }
        else if (model.SchoolYear == SchoolYearType.K3.Value)
        {
            enquete.School = TypeEnum.School.Koukou;
            enquete.Grade = TypeEnum.Grade.Grade3rd;
        }
        else if (model.SchoolYear == SchoolYearType.K4.Value)
        {
            enquete.School = TypeEnum.School.Kousotsu;
        }
        else if (model.SchoolYear == SchoolYearType.NotSelect.ToString())
        {
            // 未選択の時は0歳として扱う
            enquete.School = TypeEnum.School.Nyuyoji;
            enquete.Grade = TypeEnum.Grade.Age0;
        }
        else
        {
            // Discards the new instance so that GetChildKeyToEnqueteModel sees null for an unknown
            // code rather than a half-filled model.
            enquete = null;
        }

        return enquete;
    }

    /// <summary>
    /// Changes the passed enquete in place and returns that same instance. Every style code except
    /// NotTaken leaves IsTaking true. An unmatched code keeps whatever ChallengeType the enquete
    /// already had. Example: a StyleCode equal to CHybrid's value gives IsTaking true,
    /// ChallengeTaking Taking and ChallengeType MiddleHybrid.
    /// </summary>
    public EnqueteModel SetEnqueteModelFromChildrenmodel(ChildKeyInfoModel model, EnqueteModel enquete)
    {
        // Taking is the default set before the chain, so only the NotTaken branch below needs to
        // clear it.
        enquete.IsTaking = true;
        enquete.ChallengeTaking = TypeEnum.ChallengeTaking.Taking;

        if (model.StyleCode == StyleType.NotTaken.Value)
        {
            enquete.IsTaking = false;
            enquete.ChallengeTaking = TypeEnum.ChallengeTaking.NotTaking;
        }
        else if (model.StyleCode == StyleType.KodomoChallenge.Value)
        {
            enquete.ChallengeType = TypeEnum.ChallengeType.ChildChallenge;
        }
        else if (model.StyleCode == StyleType.SChallenge.Value)
        {
            enquete.ChallengeType = TypeEnum.ChallengeType.ElementaryChallenge;
        }
        else if (model.StyleCode == StyleType.SChallengeTouch.Value)
        {
            enquete.ChallengeType = TypeEnum.ChallengeType.ElementaryTouch;
        }
        else if (model.StyleCode == StyleType.SChallengeBoth.Value)
        {
            enquete.ChallengeType = TypeEnum.ChallengeType.ElementaryBoth;
        }
        else if (model.StyleCode == StyleType.COriginal.Value)
        {
            enquete.ChallengeType = TypeEnum.ChallengeType.MiddleOriginal;
        }
        else if (model.StyleCode == StyleType.CHybrid.Value)
        {
            enquete.ChallengeType = TypeEnum.ChallengeType.MiddleHybrid;
        }
        else if (model.StyleCode == StyleType.CKcombined.Value)
        {
            enquete.ChallengeType = TypeEnum.ChallengeType.MiddleAndHigh;
        }
        else if (model.StyleCode == StyleType.KBasic.Value)
        {
            enquete.ChallengeType = TypeEnum.ChallengeType.HighSchool;
        }
        // 受講スタイルが未選択のとき
        if (model.StyleCode == StyleType.NotSelected.Value)
        {
            // This check is a separate if, not part of the chain above, so it runs after the
            // chain. A not-selected style keeps IsTaking true and gets ChildChallenge.
            enquete.ChallengeType = TypeEnum.ChallengeType.ChildChallenge;
        }

        return enquete;
    }

    /// <summary>
    /// 子供のシリアルのチェック
    /// </summary>
    /// <param name="serial">シリアル番号</param>
    /// <returns>文字列</returns>
    public string CheckChildSerial(string serial)
    {
        // Null, empty and the "0" serial all come back as an empty string, and any other value is
        // returned unchanged.
        if (string.IsNullOrEmpty(serial) || serial == serial0) return string.Empty;
        return serial;
    }
}

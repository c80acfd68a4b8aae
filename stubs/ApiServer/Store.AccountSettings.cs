using System.Text.Json.Nodes;

namespace ApiServer;

public partial class Store
{
    private List<JsonObject> campaignCodes;
    private int lastFeedbackNumber;

    /// <summary>
    /// The campaign codes a parent can enter, from campaigncodes.json: code, name, page, how the
    /// page opens, application keyword and the period (startDate, endDate) in which it is accepted.
    /// </summary>
    public List<JsonObject> CampaignCodes
    {
        get
        {
            lock (Lock)
            {
                return campaignCodes ??= Load("campaigncodes.json").AsArray().Select(c => c.AsObject()).ToList();
            }
        }
    }

    /// <summary>
    /// The opinions and requests sent from the app, oldest first.
    /// </summary>
    public List<Feedback> Feedbacks { get; } = new();

    public Feedback NewFeedback(string guardianSeqNumber, string categoryKubun, string detail, string os, string modelName)
    {
        lock (Lock)
        {
            var feedback = new Feedback((++lastFeedbackNumber).ToString(), guardianSeqNumber, categoryKubun, detail, os, modelName);
            Feedbacks.Add(feedback);
            return feedback;
        }
    }

    /// <summary>
    /// Deletes a parent's account: its sessions end and its phone number no longer signs in.
    /// </summary>
    public void DeleteAccount(Account account)
    {
        lock (Lock)
        {
            Accounts.Remove(account.GuardianSeqNumber);
            foreach (var session in Sessions.Values.Where(s => s.Account == account))
            {
                session.Ended = true;
            }
        }
    }
}

/// <summary>
/// One opinion or request: its category (feedBackRequestCategoryKubun "1" opinion, "2" request,
/// "3" fault report), its text and the device it came from.
/// </summary>
public record Feedback(string Number, string GuardianSeqNumber, string CategoryKubun, string Detail, string OS, string ModelName);

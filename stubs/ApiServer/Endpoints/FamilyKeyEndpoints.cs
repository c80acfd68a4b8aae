namespace ApiServer;

/// <summary>
/// What the app reads about the signed-in family: keyinfo/getInfo (the family key: parent,
/// interests, address and children) and enquete/getInfo (the delivery information).
/// </summary>
public static class FamilyKeyEndpoints
{
    public static void Map(RouteGroupBuilder app, Store store)
    {
        app.MapPost("/keyinfo/getInfo", (HttpRequest request) =>
        {
            var (account, refusal) = store.Authorize(request);
            if (refusal != null)
            {
                return refusal;
            }
            lock (store.Lock)
            {
                return Envelope.Ok(new
                {
                    guardianSeqNumber = account.GuardianSeqNumber,
                    applicationKubun = account.ApplicationKubun,
                    profileName = account.ProfileName,
                    parentInterestList = account.Interests.Select(i => new { interestCode = i }),
                    addressCode = account.AddressCode,
                    prefectureCode = account.PrefectureCode,
                    zipCode = account.ZipCode,
                    guardianTutorFlag = "0",
                    childrenList = account.Children.Select((c, i) => new
                    {
                        aplChildrenSeqNumber = c.AplChildrenSeqNumber,
                        childrenSeqNo = c.ChildrenSeqNumber,
                        childrenName = c.NickName,
                        targetGradeCode = c.TargetGradeCode,
                        styleCode = c.StyleCode,
                        productLineCode = c.ProductLineCode,
                        linkOrder = (i + 1).ToString(),
                        commonLoyalCustomerNumber = c.CustomerNumber ?? "",
                        childrenRegistrationKubun = c.RegistrationKubun,
                        formerMemberFlag = c.FormerMemberFlag,
                        applicationKubun = account.ApplicationKubun
                    })
                });
            }
        });

        app.MapPost("/enquete/getInfo", (HttpRequest request) =>
        {
            var (account, refusal) = store.Authorize(request);
            if (refusal != null)
            {
                return refusal;
            }
            lock (store.Lock)
            {
                return Envelope.Ok(new
                {
                    guardianSeqNumber = account.GuardianSeqNumber,
                    applicationKubun = account.ApplicationKubun,
                    addressCode = account.AddressCode,
                    interestList = account.Interests.Select(i => new { interestCode = i }),
                    childrenList = account.Children.Select(c => new
                    {
                        childrenSeqNumber = c.ChildrenSeqNumber,
                        applicationKubun = account.ApplicationKubun,
                        nickname = c.NickName,
                        productLineCode = c.ProductLineCode,
                        targetGradeCode = c.TargetGradeCode,
                        styleCode = c.StyleCode,
                        commonLoyalCustomerNumber = c.CustomerNumber ?? "",
                        childrenRegistrationKubun = c.RegistrationKubun
                    })
                });
            }
        });
    }
}

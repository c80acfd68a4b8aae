namespace ApiServer;

/// <summary>
/// guardianseqnumber/getInfo: issues a new guest (guardian) number and its check token per call.
/// </summary>
public static class GuardianEndpoints
{
    public static void Map(RouteGroupBuilder common, Store store)
    {
        common.MapPost("/guardianseqnumber/getInfo", async (HttpRequest request) =>
        {
            if (!Envelope.HasApiKey(request, store))
            {
                return Results.StatusCode(403);
            }
            var body = await Envelope.ReadBody(request);
            var guest = store.NewGuest((string)body?["applicationKubun"]);
            return Envelope.Ok(new { guardianSeqNumber = guest.Number, guardianSeqNumberCheckToken = guest.CheckToken });
        });
    }
}

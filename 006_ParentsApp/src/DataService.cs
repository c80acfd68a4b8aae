/*
 * Wraps each server endpoint the parents app calls in a method that builds a request model and
 * posts it as JSON through a private helper, which adds the base API address to a relative route.
 * Account and lookup calls authenticate with clsGeneral.Key, the two forgotten-password calls send
 * neither key nor login info, and the rest attach whatever clsGeneral.loginInfo holds at call
 * time. Every reply body is deserialized into a Response. Exceptions thrown while posting or
 * parsing come back as a Response with Code -200 and the exception text. A reply with no content
 * yields null.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using RenvaTo.Prirovo.Models;
using Newtonsoft.Json;
using ParentsApp.Models;

namespace ParentsApp
{
    /// <summary>
    /// Holds no fields, so instances share nothing except the static state they read from
    /// clsGeneral and the settings helper.
    /// </summary>
    public class DataService
    {
        /// <summary>
        /// Posts an empty JSON body to the absolute address it is given, without the base address.
        /// The HTTP status code is never checked, so an error page is deserialized like any other
        /// body. If that text is not valid Response JSON, the parse exception is caught and
        /// returned as Code -200.
        /// </summary>
        public async Task<Response> PostAsync(string Url)
        {
            // A new client is built for each call, with a ten-minute timeout. A timeout surfaces
            // as an exception and is turned into the -200 response below.
            HttpClient httpClient = new HttpClient();
            httpClient.Timeout = TimeSpan.FromMinutes(10);
            HttpContent httpContent = null;
            // An empty string body still carries the JSON content type set on the next line.
            httpContent = new StringContent("");
            httpContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
            try
            {
                HttpResponseMessage res = await httpClient.PostAsync(Url, httpContent);
                if (res.Content != null)
                {
                    var tresult = await res.Content.ReadAsStringAsync();
                    var Result = JsonConvert.DeserializeObject<Response>(tresult);
                    return Result;
                }
            }
            catch (Exception ex)
            {
                // -200 marks a local failure (network, timeout or bad JSON), as opposed to a code
                // sent by the server.
                return new Response { Code = -200, Message = ex.Message };
            }
            // Reached only when the response has no content object, so callers must handle null as
            // well as a failed Response.
            return null;


        }

        /// <summary>
        /// Shared by every public endpoint method. It serializes the model, posts it to the base
        /// address plus ApiMethod, and returns the parsed Response, the -200 error Response, or
        /// null when there is no content.
        /// </summary>
        async Task<Response> PostAsync(string ApiMethod, object model)
        {
            HttpClient httpClient = new HttpClient();
            httpClient.Timeout = TimeSpan.FromMinutes(10);
            Response APIResponse = null;
            HttpContent httpContent = null;
            string Data = "";
            // A null model sends an empty body rather than the JSON literal null, as
            // DeleteParentAccount can do if loginInfo is unset.
            if (model !=null)
            {
                Data = JsonConvert.SerializeObject(model);
            }
            httpContent = new StringContent(Data);
            httpContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
            // Routes such as "api/ParentApp/Login" have no leading slash, so the constant must end
            // with whatever separator the address needs.
            string Url = ApiServiceConstants.BASE_API_ADDRESS + ApiMethod;
            try
            {
                HttpResponseMessage res = await httpClient.PostAsync(Url, httpContent);
                if (res.Content != null)
                {
                    var tresult = await res.Content.ReadAsStringAsync();
                    APIResponse = JsonConvert.DeserializeObject<Response>(tresult);
                }
            }
            catch (Exception ex)
            {
                return new Response { Code = -200, Message = ex.Message };
            }
            // Still null if the response had no content.
            return APIResponse;
        }

        /// <summary>
        /// Sends the credentials together with the client origin and key held in clsGeneral. The
        /// caller receives the raw Response; no login state is stored here.
        /// </summary>
        public async Task<Response> Login(string UserNameOrEmailOrID,string PassWord)
        {
            var request = new LoginRequestModel();
            request.UserNameOrEmailOrID = UserNameOrEmailOrID;
            request.Password = PassWord;
            request.LoginFrom = clsGeneral.AddedFrom;
            request.Key = clsGeneral.Key;
            var response = await PostAsync("api/ParentApp/Login", request);
            return response;
        }
        /// <summary>
        /// The only method that unpacks its payload. ObjectData arrives as an untyped JSON object,
        /// so it is turned back into JSON text with Convert.ToString and parsed again as a country
        /// list. Any status other than success returns null.
        /// </summary>
        public async Task<List<Country>> GetCountries()
        {
            var request = new CountriesRequestModel();
            request.Key = clsGeneral.Key;
            var response = await PostAsync("api/General/GetCountries", request);
            if(response.Status== RespondStatus.success)
                return JsonConvert.DeserializeObject<List<Country>>(Convert.ToString(response.ObjectData));
            return null;
        }

        /// <summary>
        /// Confirms an account with the code the user received, identified by user ID or e-mail.
        /// </summary>
        public async Task<Response> ActiveAccount(string Code, string UserIDorEmail)
        {
            var request = new ActiveRequestModel();
            request.Key = clsGeneral.Key;
            request.UserIDorEmail = UserIDorEmail;
            request.Code = Code;
            var response = await PostAsync("api/ParentApp/Active", request);
            return response;
        }

        /// <summary>
        /// AddedFrom comes from clsGeneral, as LoginFrom does in Login, so the server sees where
        /// the account was created.
        /// </summary>
        public async Task<Response> Register(int CountryID, string Email, string UserPassword, string FirstName,string SecondName, string Mobile)
        {
            var request = new RegisterRequestModel();
            request.Key = clsGeneral.Key;
            request.Email = Email;
            request.UserPassword = UserPassword;
            request.CountryID = CountryID;
            request.AddedFrom = clsGeneral.AddedFrom;
            request.FirstName = FirstName;
            request.SecondName = SecondName;
            request.Mobile = Mobile;
            var response = await PostAsync("api/ParentApp/Register", request);
            return response;
        }
        /// <summary>
        /// Callers get the server's date as a raw Response. GetParentDashboard formats its date
        /// from clsGeneral.TodayDate.
        /// </summary>
        public async Task<Response> GetTodayDate()
        {
            var request = new GetTodayDateRequestModel();
            request.Key = clsGeneral.Key;
            var response = await PostAsync("api/General/GetTodayDate", request);
            return response;
        }
        /// <summary>
        /// Sends the whole list of children in one request under the current login.
        /// </summary>
        public async Task<Response> AddMember( List<ParentsSons> ParentsSons)
        {
            var request = new ParentAddMemberRequestModel();
            request.LoginInfo = clsGeneral.loginInfo;
            request.ParentsSons = ParentsSons;
            var response = await PostAsync("api/ParentApp/AddMember", request);
            return response;
        }
        /// <summary>
        /// Sends only the identifier, with no key or login info, and starts the reset flow that
        /// UserSetPasswordinfo completes with a code.
        /// </summary>
        public async Task<Response> UserForgetPasswordinfo(string UserIDorEmail)
        {
            var request = new UserForgetPasswordinfoRequestModel();
            request.UserNameEmailID = UserIDorEmail;
            var response = await PostAsync("api/ParentApp/UserForgetPasswordinfo", request);
            return response;
        }
        /// <summary>
        /// Completes the reset: the code from the reset step plus the new password for the same
        /// identifier.
        /// </summary>
        public async Task<Response> UserSetPasswordinfo(string UserIDorEmail, string Code, string Password)
        {
            var request = new UserSetPasswordinfoRequestModel();
            request.Code = Code;
            request.NewPassword = Password;
            request.UserNameEmailID = UserIDorEmail;
            var response = await PostAsync("api/ParentApp/UserSetPasswordinfo", request);
            return response;
        }
        public async Task<Response> GetMembers()
        {
            var request = new ParentGetMembersRequestModel();
            request.LoginInfo = clsGeneral.loginInfo;
            var response = await PostAsync("api/ParentApp/GetMembers", request);
            return response;
        }
        public async Task<Response> GetSchoolInfo(int UserID,int SchoolID)
        {
            var request = new GetSchoolInfoParentsRequestModel();
            request.LoginInfo = clsGeneral.loginInfo;
            request.UserID = UserID;
            request.SchoolID = SchoolID;
            var response = await PostAsync("api/ParentApp/GetSchoolInfo", request);
            return response;
        }
        /// <summary>
        /// Sends the last event, news and message IDs saved in settings, plus today's date.
        /// LastMessageID is converted with Convert.ToInt64, which throws on non-numeric text; that
        /// exception escapes, because it happens before the helper's try block.
        /// </summary>
        public async Task<Response> GetParentDashboard()
        {
            var request = new ParentDashboardRequestModel();
            request.LoginInfo = clsGeneral.loginInfo;
            request.LastEventID = POSApp.Helpers.Settings.LastEventID;
            request.LastNewsID = POSApp.Helpers.Settings.LastNewsID;
            request.LastMessageID = Convert.ToInt64(POSApp.Helpers.Settings.LastMessageID);
            // The date is formatted as yyyy-MM-dd under the en-US culture so it uses the Gregorian
            // calendar and ASCII digits whatever the device culture. "g" is the date type sent
            // with that Gregorian value.
            request.Date = new CustmDate() { DateType = "g", Gdate = clsGeneral.TodayDate.LocalGregorian.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.GetCultureInfo("en-US")) };
            var response = await PostAsync("api/ParentApp/GetParentDashboard", request);
            return response;
        }
        /// <summary>
        /// This and the other Get methods taking a ParentGetDataRequestModel overwrite LoginInfo on
        /// the caller's own object, so the caller's model is changed after the call.
        /// </summary>
        public async Task<Response> GetParentAbsence(ParentGetDataRequestModel requestModel)
        {
            requestModel.LoginInfo = clsGeneral.loginInfo;
            var response = await PostAsync("api/ParentApp/GetParentAbsence", requestModel);
            return response;
        }
        public async Task<Response> GetParentLate(ParentGetDataRequestModel requestModel)
        {
            requestModel.LoginInfo = clsGeneral.loginInfo;
            var response = await PostAsync("api/ParentApp/GetParentLate", requestModel);
            return response;
        }
        public async Task<Response> GetParentBehavior(ParentGetDataRequestModel requestModel)
        {
            requestModel.LoginInfo = clsGeneral.loginInfo;
            var response = await PostAsync("api/ParentApp/GetParentBehavior", requestModel);
            return response;
        }
        public async Task<Response> GetParentNotes(ParentGetDataRequestModel requestModel)
        {
            requestModel.LoginInfo = clsGeneral.loginInfo;
            var response = await PostAsync("api/ParentApp/GetParentNotes", requestModel);
            return response;
        }
        public async Task<Response> GetParentHomework(ParentGetDataRequestModel requestModel)
        {
            requestModel.LoginInfo = clsGeneral.loginInfo;
            var response = await PostAsync("api/ParentApp/GetParentHomework", requestModel);
            return response;
        }
        public async Task<Response> GetParentNews(ParentGetDataRequestModel requestModel)
        {
            requestModel.LoginInfo = clsGeneral.loginInfo;
            var response = await PostAsync("api/ParentApp/GetParentNews", requestModel);
            return response;
        }
        public async Task<Response> GetParentEvents(ParentGetDataRequestModel requestModel)
        {
            requestModel.LoginInfo = clsGeneral.loginInfo;
            var response = await PostAsync("api/ParentApp/GetParentEvents", requestModel);
            return response;
        }
        /// <summary>
        /// Same request shape as UpdateEventsView; only the route differs. UserID and ID are passed
        /// through unchanged.
        /// </summary>
        public async Task<Response> UpdateNewsView(int UserID, int ID)
        {
            var request = new UpdateViewRequestModel();
            request.LoginInfo = clsGeneral.loginInfo;
            request.ID = ID;
            request.UserID = UserID;
            var response = await PostAsync("api/ParentApp/UpdateNewsView", request);
            return response;
        }
        public async Task<Response> UpdateEventsView(int UserID, int ID)
        {
            var request = new UpdateViewRequestModel();
            request.LoginInfo = clsGeneral.loginInfo;
            request.ID = ID;
            request.UserID = UserID;
            var response = await PostAsync("api/ParentApp/UpdateEventsView", request);
            return response;
        }
        /// <summary>
        /// Both old and new passwords travel together with the current login info.
        /// </summary>
        public async Task<Response> UserChangePasswordinfo(string OldPassword, string NewPassword)
        {
            var request = new UserChangePasswordinfoRequestModel();
            request.LoginInfo = clsGeneral.loginInfo;
            request.NewPassword = NewPassword;
            request.OldPassword = OldPassword;
            var response = await PostAsync("api/ParentApp/UserChangePasswordinfo", request);
            return response;
        }
        /// <summary>
        /// The whole Parent object is sent as the User field.
        /// </summary>
        public async Task<Response> UpdateParentInfo(Parent parent)
        {
            var request = new UpdateParentInfoRequestModel();
            request.LoginInfo = clsGeneral.loginInfo;
            request.User = parent;
            var response = await PostAsync("api/ParentApp/UpdateParentInfo", request);
            return response;
        }
        public async Task<Response> GetMessages(ParentGetDataRequestModel requestModel)
        {
            requestModel.LoginInfo = clsGeneral.loginInfo;
            var response = await PostAsync("api/ParentApp/GetMessages", requestModel);
            return response;
        }
        /// <summary>
        /// Applies one status string to every message detail ID in the list.
        /// </summary>
        public async Task<Response> UpdateMessageDetailsStatus(string MessageStatus, List<long> IDS)
        {
            var request = new UpdateMessageDetailsStatusRequestModel();
            request.LoginInfo = clsGeneral.loginInfo;
            request.IDS = IDS;
            request.MessageStatus = MessageStatus;
            var response = await PostAsync("api/ParentApp/UpdateMessageDetailsStatus", request);
            return response;
        }
        /// <summary>
        /// ID is a long here while UserID stays an int, matching the request model's fields.
        /// </summary>
        public async Task<Response> GetMessageReplies(int UserID, long ID)
        {
            var request = new GetMessageRepliesRequestModel();
            request.LoginInfo = clsGeneral.loginInfo;
            request.ID = ID;
            request.UserID = UserID;
            var response = await PostAsync("api/ParentApp/GetMessageReplies", request);
            return response;
        }
        public async Task<Response> AddReply(Replies reply)
        {
            var request = new AddReplyRequestModel();
            request.LoginInfo = clsGeneral.loginInfo;
            request.Reply = reply;
            var response = await PostAsync("api/ParentApp/AddReply", request);
            return response;
        }
        /// <summary>
        /// Sets status on the listed reply IDs that belong to one message detail.
        /// </summary>
        public async Task<Response> UpdateReplyStatus(long Messages_DetailsID, List<long> IDS)
        {
            var request = new UpdateReplyStatusStatusRequestModel();
            request.LoginInfo = clsGeneral.loginInfo;
            request.IDS = IDS;
            request.Messages_DetailsID = Messages_DetailsID;
            var response = await PostAsync("api/ParentApp/UpdateReplyStatus", request);
            return response;
        }
        public async Task<Response> GetParentSchools()
        {
            var request = new GetParentSchoolsRequestModel();
            request.LoginInfo = clsGeneral.loginInfo;
            var response = await PostAsync("api/ParentApp/GetParentSchools", request);
            return response;
        }
        /// <summary>
        /// Chat methods from here on use the api/Send routes instead of api/ParentApp, with the
        /// same login info.
        /// </summary>
        public async Task<Response> GetChatContacts()
        {
            var request = new GetChatContactsRequestModel();
            request.LoginInfo = clsGeneral.loginInfo;
            var response = await PostAsync("api/Send/GetChatContacts", request);
            return response;
        }
        /// <summary>
        /// Sends the conversation and its participant list in one request.
        /// </summary>
        public async Task<Response> CreateConversation(Conversation conversation, List<ConversationUser> users)
        {
            var request = new CreateConversationRequestModel();
            request.LoginInfo = clsGeneral.loginInfo;
            request.Users = users;
            request.Conversation = conversation;
            var response = await PostAsync("api/Send/CreateConversation", request);
            return response;
        }
        public async Task<Response> SaveMessage(ChatMessage message)
        {
            var request = new SaveMessageRequestModel();
            request.LoginInfo = clsGeneral.loginInfo;
            request.Message = message;
            var response = await PostAsync("api/Send/SaveMessage", request);
            return response;
        }
        /// <summary>
        /// Asks the server for the conversation with the user identified by this GUID.
        /// </summary>
        public async Task<Response> GetConversationID(string ChatWithGUID)
        {
            var request = new GetConversationIDRequestModel();
            request.LoginInfo = clsGeneral.loginInfo;
            request.UserGUID = ChatWithGUID;
            var response = await PostAsync("api/Send/GetConversationID", request);
            return response;
        }
        /// <summary>
        /// ConversationID, ID and TOP are copied into the request as given; how they limit the
        /// returned messages is decided by the server.
        /// </summary>
        public async Task<Response> GetChatMessages(long ConversationID, long ID, int TOP)
        {
            var request = new GetChatMessagesRequestModel();
            request.LoginInfo = clsGeneral.loginInfo;
            request.ConversationID = ConversationID;
            request.ID = ID;
            request.Top = TOP;
            var response = await PostAsync("api/Send/GetChatMessages", request);
            return response;
        }
        public async Task<Response> GetRecentChat()
        {
            var request = new GetRecentChatRequestModel();
            request.LoginInfo = clsGeneral.loginInfo;
            var response = await PostAsync("api/Send/GetRecentChat", request);
            return response;
        }
        /// <summary>
        /// Removes one child record, identified by its member ID.
        /// </summary>
        public async Task<Response> DeleteSon(long Member_ID)
        {
            var request = new DeleteSonRequestModel();
            request.LoginInfo = clsGeneral.loginInfo;
            request.Member_ID = Member_ID;
            var response = await PostAsync("api/ParentApp/DeleteSon", request);
            return response;
        }
        /// <summary>
        /// Posts the login info object itself as the body, not wrapped in a request model like the
        /// other calls.
        /// </summary>
        public async Task<Response> DeleteParentAccount()
        {
            var response = await PostAsync("api/ParentApp/DeleteParentAccount", clsGeneral.loginInfo);
            return response;
        }
    }
}

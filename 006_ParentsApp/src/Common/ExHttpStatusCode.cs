/*
 * Non-standard HTTP status codes signalling a missing or mismatched session.
 */
namespace ParentsApp.Common;

public enum ExHttpStatusCode
{
	SessionNotFound = 460,
	SessionUnmatched = 470
}

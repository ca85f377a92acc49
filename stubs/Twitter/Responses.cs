// Stand-in for the Twitter kit's token responses that TwitterCallbacks names: empty types, nothing
// calls a member.
namespace Twitter
{
	public class AccessTokenResponse { }

	public class RequestTokenResponse { }
}

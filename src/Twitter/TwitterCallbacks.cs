/*
 * Declares callbacks that report success for access-token, request-token and tweet-post
 * operations.
 */
namespace Twitter
{
    public delegate void AccessTokenCallback(bool success, AccessTokenResponse response);

    public delegate void PostTweetCallback(bool success);

    public delegate void RequestTokenCallback(bool success, RequestTokenResponse response);
}

/*
 * String helpers for URLs: join parts, append query text, strip the query or the s_app_id and
 * transit=app parameters, and read the first path segment, a query value, the host or bracketed
 * segments. All methods are static and share only three readonly strings. RemoveQuery,
 * RemoveTransitApp and GetDomain parse with Uri.TryCreate and pass over relative input; the rest
 * split the raw string.
 */
using System.Linq;
using System.IO;
using System;
using System.Web;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace ParentsApp.Helpers
{
    public static class UriHelper
    {
        /// <summary>
        /// Trims '/' and '\' at each join so a single '/' separates parts, and null parts count as
        /// empty. Example: ("a/", "/b/", "c") gives "a/b/c"; a null or empty array gives an empty
        /// string.
        /// </summary>
        public static string CombineUri(params string[] uriParts)
        {
            string uri = string.Empty;
            if (uriParts != null && uriParts.Count() > 0)
            {
                char[] trims = new char[] { '\\', '/' };
                uri = (uriParts[0] ?? string.Empty).TrimEnd(trims);
                for (int i = 1; i < uriParts.Count(); i++)
                {
                    uri = string.Format("{0}/{1}", uri.TrimEnd(trims), (uriParts[i] ?? string.Empty).TrimStart(trims));
                }
            }

            return uri;
        }
        /// <summary>
        /// Appends after any existing query with '&amp;', and an empty additonalQuery leaves uri as
        /// is. Example: "p?a=1" plus "b=2" gives "p?a=1&amp;b=2", and "p" plus "b=2" gives "p?b=2".
        /// </summary>
        public static string CombineQuery(this string uri, string additonalQuery = null)
        {
            if (string.IsNullOrEmpty(uri)) return string.Empty;
            if (!string.IsNullOrEmpty(additonalQuery))
            {
                var temp = uri.Split('?');
                if (temp.Count() > 1)
                {
                    additonalQuery = temp[1] + "&" + additonalQuery;
                }

                uri = temp[0] + "?" + additonalQuery;
            }

            return uri;
        }


        /// <summary>
        /// カスタム判定
        /// クエリパラメータを除いたURLを取得
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string RemoveQuery(string url)
        {
            // Relative or unparsable input is returned as given; GetLeftPart drops the query and
            // the fragment.
            if (string.IsNullOrEmpty(url)) return url;

            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
                return url;
            
            return uri.GetLeftPart(UriPartial.Path);
        }

        /// <summary>
        /// Matched as a prefix, so any s_app_id value is removed.
        /// </summary>
        private static readonly String AppIdParameter = "s_app_id=";
        /// <summary>
        /// Matched against the whole piece, so transit=web stays.
        /// </summary>
        private static readonly String TransitParameter = "transit=app";
        private static readonly String TransitKey = "transit";

        /// <summary>
        /// カスタム判定時に、URLからクエリパラメーターを削除
        /// ・s_app_id
        /// ・transit=app
        /// </summary>
        /// <param name="url"></param>
        /// <returns>queryパラメーターが入っている場合はこれを除いた文字列
        /// queryパラメーターが入っていない場合は引数のURL</returns>
        public static string RemoveAppidAndTransitQuery(string url)
        {
            if (string.IsNullOrEmpty(url)) return url;

            // クエリパラメーター群
            if (url.Contains("?"))
            {
                var path = url.Split('?')[0];
                String[] queryStrs = url.Split('?')[1].Split('&');
                var newQuery = string.Empty;

                // Works by raw string splitting, so relative URLs work too. isQuery keeps '&' off
                // the first kept piece and drops the '?' when nothing remains:
                // "p?s_app_id=7&x=1&transit=app" gives "p?x=1", and "p?transit=app" gives "p".
                var isQuery = false;

                foreach (var query in queryStrs)
                {
                    if (!query.StartsWith(AppIdParameter) && !query.Equals(TransitParameter))
                    {
                        if (!isQuery) 
                        {
                            isQuery = true;
                            newQuery += query;
                        }
                        else
                        {
                            newQuery += "&" + query;
                        }
                    }                  
                }

                if (isQuery)
                {
                    return path + "?" + newQuery;
                }
                else
                {
                    return path;
                }
            }
            else
            {
                return url;
            }             
        }

        /// <summary>
        /// "transit=app"をクエリパラメータから削除したURLを取得
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string RemoveTransitApp(string url)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
                return url;

            if (string.IsNullOrEmpty(url)) return url;

            string frag = string.Empty;

            // GetLeftPart drops the fragment, so the text from the first '#' is saved here and
            // appended back at the end.
            if (url.Contains("#"))
            {
                frag = url.Remove(0, url.IndexOf("#"));
            }

            uri = new Uri(url);

            NameValueCollection queryParams = HttpUtility.ParseQueryString(uri.Query);
            if (queryParams.Get(TransitKey) == "app")
            {
                queryParams.Remove(TransitKey);
            }

            string path = uri.GetLeftPart(UriPartial.Path);
            // The parsed collection's ToString re-encodes the remaining pairs. Example:
            // "…/p?transit=app&x=1#top" gives "…/p?x=1#top"; with no pairs left, the '?' is
            // omitted.
            return queryParams.Count > 0 ? $"{path}?{queryParams}" + frag : path + frag;
        }

        /// <summary>
        /// ドメイン直下の次のAbsolutePathを取得する
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static string GetFirstPath(string uri)
        {
            // The Uri constructor throws on relative input. A path of "/a/b/" yields "a", and the
            // root path "/" yields an empty string.
            if (!string.IsNullOrEmpty(uri))
            {
                Uri aUri = new Uri(uri);
                string path = aUri.AbsolutePath;
                if (!string.IsNullOrEmpty(path))
                {
                    var pathArray = path.Trim('/').Split('/');
                    if (pathArray.Length > 0)
                    {
                        return pathArray[0];
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// get query value by key, and not the key
        /// if key == 1, on query = ?a=1&b=2, output = 1
        /// </summary>
        /// <param name="url"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetQueryValue(string url, string key)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }

            var pathArray = url.Split('?');
            // Input without exactly one '?' returns an empty string.
            if (pathArray.Length != 2)
            {
                return string.Empty;
            }

            var items = pathArray[1].Split('&');

            // Appending '=' keeps key "a" from matching "ab=3". The first matching piece wins and
            // its value is not decoded, so ("p?a=1&b=2", "b") returns "2".
            key += "=";
            foreach (var item in items)
            {
                if (item.StartsWith(key, StringComparison.Ordinal))
                {
                    // Only the leading "key=" is removed.
                    return item.Substring(key.Length);
                }
            }

            return string.Empty;
        }

        public static string GetDomain(string url)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
                return string.Empty;

            return Regex.Replace(uri.DnsSafeHost, "^www.", "");
        }

        /// <summary>
        /// Get blackets in url
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public static MatchCollection MatchSquareBrackets(string query)
        {
            // Group 1 holds the text inside each bracket pair, which must be non-empty:
            // "a[x]b[yz]" gives "x" and "yz", while "[]" does not match.
            return Regex.Matches(query, @"\[([^\]]+)\]");
        }
    }
}

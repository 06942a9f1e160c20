/*
 * Splits a URL into a slash-trimmed path and a case-insensitive dictionary of query parameters.
 * Both parts first try System.Uri and, when its constructor throws UriFormatException, as it does
 * for relative input such as "page/sub?id=3", fall back to plain string scanning. ParseUrl runs
 * the two parsers independently on the same string.
 */
using System;
using System.Collections.Generic;

namespace PrivoLor.Helper;

public static class UrlHelper
{
    public static Dictionary<string, string> ParseQueryParameters(string url)
    {
        var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        if (string.IsNullOrEmpty(url)) return result;
        try
        {
            Uri uri = new Uri(url);
            return ParseQueryString(uri.Query);
        }
        catch (UriFormatException)
        {
            // The fallback hands on everything from the first '?' onward, and input with no '?'
            // gives an empty dictionary.
            int questionMarkIndex = url.IndexOf('?');
            if (questionMarkIndex >= 0)
                return ParseQueryString(url.Substring(questionMarkIndex));
            return result;
        }
    }

    public static Dictionary<string, string> ParseQueryString(string queryString)
    {
        // Keys compare ignoring case and a repeated key keeps the last value, so "a=1&A=2" gives a
        // single entry a=2.
        var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        if (string.IsNullOrEmpty(queryString)) return result;
        string queryStringWithoutQuestion = queryString.StartsWith("?") 
            ? queryString.Substring(1) 
            : queryString;
        if (string.IsNullOrEmpty(queryStringWithoutQuestion)) return result;
        string[] pairs = queryStringWithoutQuestion.Split('&');
        foreach (string pair in pairs)
        {
            if (string.IsNullOrEmpty(pair)) continue;
            // Only the first '=' separates key and value, so a value such as "ab+cd==" stays whole.
            string[] kv = pair.Split('=', 2);
            if (kv.Length == 0)
                continue;
            // Keys are trimmed and unescaped, values only unescaped, and '+' is not turned into a
            // space. A pair without '=' such as "flag" maps to an empty string, while pairs with
            // an empty key and empty pairs from "&&" are skipped.
            string key = Uri.UnescapeDataString(kv[0].Trim());
            if (string.IsNullOrEmpty(key))
                continue;
            string value = kv.Length > 1 
                ? Uri.UnescapeDataString(kv[1]) 
                : string.Empty;
            result[key] = value;
        }
        return result;
    }

    public static string GetPath(string url)
    {
        if (string.IsNullOrEmpty(url)) return string.Empty;
        try
        {
            Uri uri = new Uri(url);
            return uri.AbsolutePath.Trim('/');
        }
        catch (UriFormatException)
        {
            return ExtractPathManually(url);
        }
    }

    private static string ExtractPathManually(string url)
    {
        // Drops the scheme and host when "://" is present, then cuts at '?' and '#', so
        // "page/sub/?id=3#top" gives "page/sub".
        int protocolEnd = url.IndexOf("://");
        if (protocolEnd >= 0)
        {
            int domainEnd = url.IndexOf('/', protocolEnd + 3);
            if (domainEnd >= 0)
                url = url.Substring(domainEnd + 1);
        }
        int queryIndex = url.IndexOf('?');
        if (queryIndex >= 0)
            url = url.Substring(0, queryIndex);
        int hashIndex = url.IndexOf('#');
        if (hashIndex >= 0)
            url = url.Substring(0, hashIndex);

        return url.Trim('/');
    }

    public static (string path, Dictionary<string, string> queries) ParseUrl(string url)
    {
        string path = GetPath(url);
        var queries = ParseQueryParameters(url);
        return (path, queries);
    }
}

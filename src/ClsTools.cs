/*
 * Static helpers that share no state: they hash strings or files to hex, convert text to and from
 * Base64, URL-encode, turn text into ASCII bytes, build random digit strings and give the current
 * Unix time in seconds.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Security;

namespace DemoApp
{
	public class ClsTools
	{
		public static string EncodeSHA1(string text)
		{
			// The framework returns uppercase hex, so lowering it gives a lowercase 40-character
			// SHA1 digest.
			return FormsAuthentication.HashPasswordForStoringInConfigFile(text, "SHA1").ToLower();
		}

		public static string EncodeMD5(string text)
		{
			return FormsAuthentication.HashPasswordForStoringInConfigFile(text, "MD5").ToLower();
		}

		public static string GetFileMD5(string filePath)
		{
			using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
				byte[] hash = md5.ComputeHash(fileStream);
				// BitConverter yields pairs like "A1-B2", so stripping dashes gives 32 uppercase
				// hex characters, unlike the lowercase string hashes above.
				return BitConverter.ToString(hash).Replace("-", "");
			}
		}

		public static string EncodeBase64(string source)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(source);
			string result = string.Empty;
			try
			{
				result = Convert.ToBase64String(bytes);
			}
			catch
			{
				result = source;
			}
			return result;
		}

		public static string DecodeBase64(string source)
		{
			string result = string.Empty;
			// This sits outside the try, so malformed Base64 throws FormatException instead of
			// falling back to the source text.
			byte[] bytes = Convert.FromBase64String(source);
			try
			{
				result = Encoding.UTF8.GetString(bytes);
			}
			catch
			{
				result = source;
			}
			return result;
		}

		public static string EncodeUrl(string data)
		{
			return HttpUtility.UrlEncode(data, new UTF8Encoding());
		}

		public static byte[] EncodeData(string postData)
		{
			byte[] result;
			if (string.IsNullOrEmpty(postData))
			{
				// Null or empty input yields null rather than an empty array.
				result = null;
			}
			else
			{
				// ASCIIEncoding replaces any character above 127 with '?'.
				result = new ASCIIEncoding().GetBytes(postData);
			}
			return result;
		}

		public static string GetRandString(int len)
		{
			StringBuilder stringBuilder = new StringBuilder();
			using (RNGCryptoServiceProvider random = new RNGCryptoServiceProvider())
			{
				byte[] buffer = new byte[1];
				for (int i = 0; i < len; i++)
				{
					do
					{
						random.GetBytes(buffer);
					}
					while (buffer[0] >= 250);
					stringBuilder.Append(buffer[0] % 10);
				}
			}
			return stringBuilder.ToString();
		}

		public static string GetTimeStamp()
		{
			// 621355968000000000 is the tick count of 1970-01-01 UTC; dividing by the ticks per
			// second gives whole Unix seconds.
			return ((DateTime.UtcNow.Ticks - 621355968000000000L) / TimeSpan.TicksPerSecond).ToString();
		}
	}
}

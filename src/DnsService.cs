/*
 * Turns a string into one IPAddress by trying it as a literal address first and, failing that, by
 * a DNS lookup that takes the first non-null entry. Null or empty input, or a failed lookup,
 * returns null, with progress and errors written to the console.
 */
using System;
using System.Net;

namespace DemoApp
{
	public class DnsService
	{
		public static IPAddress GetIPAddressByHostNameOrIp(string hostNameOrAddress)
		{
			IPAddress address = null;
			IPAddress result;
			if (string.IsNullOrEmpty(hostNameOrAddress))
			{
				result = address;
			}
			else
			{
				try
				{
					address = IPAddress.Parse(hostNameOrAddress);
					Console.WriteLine("hostNameOrAddress===" + address.ToString());
				}
				catch (Exception)
				{
					address = null;
				}
				if (address == null)
				{
					try
					{
						IPHostEntry hostEntry = Dns.GetHostEntry(hostNameOrAddress);
						if (hostEntry != null && hostEntry.AddressList.Length > 0)
						{
							int index = 0;
							// If every entry were null, the index would run past the end, and the
							// exception would be caught below, leaving null.
							while (hostEntry.AddressList[index] == null)
							{
								index++;
							}
							address = hostEntry.AddressList[index];
							Console.WriteLine("addr===" + address.ToString());
						}
					}
					catch (Exception ex)
					{
						Console.WriteLine(ex.ToString());
					}
				}
				result = address;
			}
			return result;
		}
	}
}

using System;
using System.Net;

namespace DemoApp
{
	public class DnsService
	{
		public static IPAddress GetIPAddressByHostNameOrIp(string hostNameOrAddress)
		{
			IPAddress iPAddress = null;
			IPAddress result;
			// Returns null for empty input and whenever parsing and lookup both fail.
			if (string.IsNullOrEmpty(hostNameOrAddress))
			{
				result = iPAddress;
			}
			else
			{
				try
				{
					// A literal IP address is used as given, with no DNS lookup.
					iPAddress = IPAddress.Parse(hostNameOrAddress);
					Console.WriteLine("hostNameOrAddress===" + iPAddress.ToString());
				}
				catch (Exception)
				{
					iPAddress = null;
				}
				if (iPAddress == null)
				{
					try
					{
						IPHostEntry hostEntry = Dns.GetHostEntry(hostNameOrAddress);
						if (hostEntry != null && hostEntry.AddressList.Length > 0)
						{
							int num = 0;
							// Assumes at least one non-null entry; an all-null list would run past
							// the end and throw, which the catch below swallows.
							while (hostEntry.AddressList[num] == null)
							{
								num++;
							}
							iPAddress = hostEntry.AddressList[num];
							Console.WriteLine("addr===" + iPAddress.ToString());
						}
					}
					catch (Exception ex)
					{
						Console.WriteLine(ex.ToString());
					}
				}
				result = iPAddress;
			}
			return result;
		}
	}
}

/*
 * Checks ClsTools and DnsService helpers against fixed inputs, and drives IniLoad.Init through a
 * temporary INI file. IniLoad keeps its path and values in static fields, so the second Init call
 * starts from whatever the first one left behind.
 */
using System;
using System.IO;
using System.Net;
using DemoApp;
using Xunit;

public class ClsToolsTests
{
    [Fact]
    public void Hashes()
    {
        // The string hashes come back as lowercase hex, while GetFileMD5 of the same three bytes
        // is expected in uppercase.
        Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", ClsTools.EncodeSHA1("abc"));
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", ClsTools.EncodeMD5("abc"));
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "abc");
        Assert.Equal("900150983CD24FB0D6963F7D28E17F72", ClsTools.GetFileMD5(file));
        File.Delete(file);
    }

    [Fact]
    public void Encodings()
    {
        Assert.Equal("héllo 世界", ClsTools.DecodeBase64(ClsTools.EncodeBase64("héllo 世界")));
        Assert.Throws<FormatException>(() => ClsTools.DecodeBase64("not base64!"));
        // The space becomes a plus, the ampersand is percent-escaped, and é is escaped as its two
        // UTF-8 bytes in lowercase hex.
        Assert.Equal("a+b%26%c3%a9", ClsTools.EncodeUrl("a b&é"));
        Assert.Null(ClsTools.EncodeData(""));
        // One byte comes back per character, so the non-ASCII é collapses to a single byte rather
        // than two.
        Assert.Equal(new byte[] { 97, 63 }, ClsTools.EncodeData("aé"));
    }

    [Fact]
    public void RandomDigitsAndTimeStamp()
    {
        Assert.Matches("^[0-9]{12}$", ClsTools.GetRandString(12));
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        Assert.InRange(long.Parse(ClsTools.GetTimeStamp()), now - 5, now + 5);
    }

    [Fact]
    public void DnsResolvesAddressesAndHostNames()
    {
        Assert.Equal(IPAddress.Parse("192.0.2.1"), DnsService.GetIPAddressByHostNameOrIp("192.0.2.1"));
        Assert.True(IPAddress.IsLoopback(DnsService.GetIPAddressByHostNameOrIp("localhost")));
        Assert.Null(DnsService.GetIPAddressByHostNameOrIp(""));
    }
}

public class IniLoadTests
{
    [Fact]
    public void InitReadsConfig()
    {
        IniLoad.iniPath = Path.GetTempFileName();
        // The appkey under [Other] must not leak into the result, because only keys from the
        // [Config] section are read.
        File.WriteAllText(IniLoad.iniPath, "[Other]\nappkey=no\n[Config]\nreadOnly=0\nappkey=k\nsecurekey=s\nuserid=u\n"
            + "password=p\ntopic=t\nserver=localhost\nport=1883\nremoteUserName=r\nlbserver=lb\nlbport=8080\n");
        IniLoad.Init();
        Assert.Equal("k s u p t localhost 1883 r lb 8080", string.Join(" ", IniLoad.appkey, IniLoad.securekey,
            IniLoad.userid, IniLoad.password, IniLoad.topic, IniLoad.server, IniLoad.port, IniLoad.remoteUserName,
            IniLoad.banlanceServer, IniLoad.banlancePort));
        Assert.False(IniLoad.readOnly);

        // Without readOnly or lbport: read-only turns on, then lbport throws.
        File.WriteAllText(IniLoad.iniPath, "[Config]\nserver=other\n");
        Assert.Throws<FormatException>(() => IniLoad.Init());
        Assert.True(IniLoad.readOnly);
        // Init assigns fields one by one, so values read before the failing lbport stay set after
        // the exception.
        Assert.Equal("other", IniLoad.server);
        File.Delete(IniLoad.iniPath);
    }
}

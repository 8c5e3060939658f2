/*
 * Checks ToolsForm's DES Encrypt and Decrypt, which are expected to return an error's message
 * instead of throwing, and ReadRegcti, which reads AppPath from the ShCti registry key. Parallel
 * runs are off for the whole assembly, since tests share that key, the open forms Dialogs.Answer
 * scans and the in-memory metabase.
 */
using System;
using Microsoft.Win32;
using PRILELIN;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ToolsFormTests
{
    [Fact]
    public void DesEncryptThenDecryptGivesTheTextBack()
    {
        string secret = ToolsForm.Encrypt("话路监控 AppPath=C:\\ShCti", "key12345");
        Assert.NotEqual("话路监控 AppPath=C:\\ShCti", secret);
        Assert.Equal("话路监控 AppPath=C:\\ShCti", ToolsForm.Decrypt(secret, "key12345"));
    }

    [Fact]
    public void DesReturnsTheErrorMessage()
    {
        // A five-character key is expected to fail the way Substring(0, 8) does, giving that
        // message back.
        Assert.Equal(Assert.Throws<ArgumentOutOfRangeException>(() => "short".Substring(0, 8)).Message, ToolsForm.Encrypt("text", "short"));
        Assert.Equal(Assert.Throws<FormatException>(() => Convert.FromBase64String("not base64!")).Message, ToolsForm.Decrypt("not base64!", "key12345"));
    }

    /// <summary>
    /// On a 64-bit system the key sits under Wow6432Node, where 32-bit programs' view of
    /// HKLM\SOFTWARE is redirected.
    /// </summary>
    static readonly string CtiKey = Environment.Is64BitOperatingSystem ? @"SOFTWARE\Wow6432Node\ShCti" : @"SOFTWARE\ShCti";

    [Fact]
    public void ReadRegctiReturnsTheInstalledPath()
    {
        Registry.LocalMachine.CreateSubKey(CtiKey).SetValue("AppPath", @"C:\Program Files\ShCti");
        string result = null;
        string shown = Dialogs.Answer(form => form.AcceptButton, () => result = ToolsForm.ReadRegcti());
        Registry.LocalMachine.DeleteSubKeyTree(CtiKey);
        // No dialog opened while the key existed.
        Assert.Null(shown);
        Assert.Equal(@"C:\Program Files\ShCti", result);
    }

    [Fact]
    public void ReadRegctiWithoutTheKeyShowsTheErrorAndReturnsEmpty()
    {
        // Passing false makes a missing key no error.
        Registry.LocalMachine.DeleteSubKeyTree(CtiKey, false);
        string result = null;
        string shown = Dialogs.Answer(form => form.AcceptButton, () => result = ToolsForm.ReadRegcti());
        Assert.Equal("", result);
        Assert.Equal("提示|OK", shown);
    }
}

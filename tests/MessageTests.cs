/*
 * Checks that each Unity Xbox message and its server counterpart carry the same data through JSON.
 * The check goes in both directions, and the server's endpoint under the web root must give the
 * expected path. Each case fills the Unity message's public fields, converts it to the server type
 * and back, then compares values field by field.
 */
using System;
using System.Text.Json;
using Xunit;
using S = Hinterland.Messages.Server.Xbox;
using U = Hinterland.Messages.Unity.Xbox;

public class MessageTests
{
    static readonly JsonSerializerOptions Fields = new JsonSerializerOptions { IncludeFields = true };

    [Theory]
    [InlineData(typeof(U.Handshake), typeof(S.Handshake), S.Handshake.Endpoint, "/xbox/handshake")]
    [InlineData(typeof(U.InstrumentationAction), typeof(S.InstrumentationAction), S.InstrumentationAction.Endpoint, "/xbox/instrument")]
    [InlineData(typeof(U.TriggerVideoCapture), typeof(S.TriggerVideoCapture), S.TriggerVideoCapture.Endpoint, "/xbox/video")]
    [InlineData(typeof(U.Finalize), typeof(S.Finalize), S.Finalize.Endpoint, "/xbox/finalize")]
    public void UnityMessageAndServerTwinShareJsonAndPath(Type unity, Type server, string endpoint, string path)
    {
        var sent = Activator.CreateInstance(unity);
        var fields = unity.GetFields();
        for (int i = 0; i < fields.Length; i++)
        {
            var type = fields[i].FieldType;
            // Each field gets a distinct, non-default value: strings become "v" plus the index,
            // ints become index plus one, and any other type gets true. For example, a string
            // field followed by an int field gives "v0" and 2.
            fields[i].SetValue(sent, type == typeof(string) ? "v" + i : type == typeof(int) ? i + 1 : (object)true);
        }
        var twin = JsonSerializer.Deserialize(JsonSerializer.Serialize(sent, unity, Fields), server);
        var back = JsonSerializer.Deserialize(JsonSerializer.Serialize(twin, server), unity, Fields);
        // Equal counts mean the server type has no member beyond the matching fields.
        Assert.Equal(fields.Length, server.GetProperties().Length);
        foreach (var field in fields)
        {
            // The server member is looked up by the exact field name, so the two types must spell
            // their members identically.
            Assert.Equal(field.GetValue(sent), server.GetProperty(field.Name).GetValue(twin));
            Assert.Equal(field.GetValue(sent), field.GetValue(back));
        }
        Assert.Equal(path, S.Web.Root + endpoint);
    }
}

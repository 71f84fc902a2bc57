// The console side of one capture session: prints each message and its address; sends nothing.
using System;
using System.Text.Json;
using Hinterland;
using Hinterland.Messages.Server.Xbox;
using S = Hinterland.Messages.Server.Xbox;
using U = Hinterland.Messages.Unity;

if (args.Length < 2)
{
    Console.WriteLine("usage: example -jsHAddr HOST -jsHBuild ID -jsHSku SKU -jsHConsole ADDRESS CONTEXT SECONDS");
    return;
}
string Switch(string name) => Array.IndexOf(args, name) is var i && i < 0 ? null : args[i + 1];
var context = args[^2];

void Send<TServer>(U.MessageBase message, string endpoint)
{
    message.ConsoleAddress = Switch(CommandLine.SetBuildConsole);
    message.BuildIdentity = Switch(CommandLine.SetBuildIdentity);
    message.BuildSku = Switch(CommandLine.SetBuildSku);
    var json = JsonSerializer.Serialize(message, message.GetType(), new JsonSerializerOptions { IncludeFields = true });
    Console.WriteLine($"http://{Switch(CommandLine.SetHinterlandMachine)}:{ServerConstants.Port}{Web.Root}{endpoint} {json}");
    Console.WriteLine("  server twin: " + JsonSerializer.Serialize(JsonSerializer.Deserialize<TServer>(json)));
}

Send<S.Handshake>(new U.Xbox.Handshake(), S.Handshake.Endpoint);
Send<S.InstrumentationAction>(new U.Xbox.InstrumentationAction { Context = context, Start = true }, S.InstrumentationAction.Endpoint);
Send<S.TriggerVideoCapture>(new U.Xbox.TriggerVideoCapture { Context = context, LengthInSeconds = int.Parse(args[^1]) }, S.TriggerVideoCapture.Endpoint);
Send<S.InstrumentationAction>(new U.Xbox.InstrumentationAction { Context = context, Start = false }, S.InstrumentationAction.Endpoint);
Send<S.Finalize>(new U.Xbox.Finalize(), S.Finalize.Endpoint);

// The console side of one capture session: prints each message and its address; sends nothing.
using System;
using System.Text.Json;
using Hinterland;
using S = Hinterland.Messages.Server.Xbox;
using U = Hinterland.Messages.Unity;

// Only the trailing context and seconds are checked here; a missing switch is not caught, because
// Switch yields null for it.
if (args.Length < 2)
{
    Console.WriteLine("usage: example -jsHAddr HOST -jsHBuild ID -jsHSku SKU -jsHConsole ADDRESS CONTEXT SECONDS");
    return;
}
// Returns the argument that follows the named switch, or null when the switch is absent.
string Switch(string name) => Array.IndexOf(args, name) is var i && i < 0 ? null : args[i + 1];
var (context, host, console, build, sku) = (args[^2], Switch(CommandLine.SetHinterlandMachine), Switch(CommandLine.SetBuildConsole), Switch(CommandLine.SetBuildIdentity), Switch(CommandLine.SetBuildSku));
// The Unity messages are serialized through their fields, so IncludeFields is needed for their
// values to appear in the JSON.
var fields = new JsonSerializerOptions { IncludeFields = true };

void Send<TServer>(U.MessageBase message, string endpoint)
{
    (message.ConsoleAddress, message.BuildIdentity, message.BuildSku) = (console, build, sku);
    // Serializing with the runtime type writes the derived message's own members, not only those
    // declared on MessageBase.
    var json = JsonSerializer.Serialize(message, message.GetType(), fields);
    Console.WriteLine($"http://{host}:{ServerConstants.Port}{S.Web.Root}{endpoint} {json}");
    // Reads the same JSON back as the server-side type with default options, showing what the
    // server would receive.
    Console.WriteLine("  server twin: " + JsonSerializer.Serialize(JsonSerializer.Deserialize<TServer>(json)));
}

// The session runs in this order: handshake, start instrumentation, capture video, stop
// instrumentation, finalize.
Send<S.Handshake>(new U.Xbox.Handshake(), S.Handshake.Endpoint);
Send<S.InstrumentationAction>(new U.Xbox.InstrumentationAction { Context = context, Start = true }, S.InstrumentationAction.Endpoint);
// The last argument is parsed as the clip length, so a non-numeric value throws here.
Send<S.TriggerVideoCapture>(new U.Xbox.TriggerVideoCapture { Context = context, LengthInSeconds = int.Parse(args[^1]) }, S.TriggerVideoCapture.Endpoint);
Send<S.InstrumentationAction>(new U.Xbox.InstrumentationAction { Context = context, Start = false }, S.InstrumentationAction.Endpoint);
Send<S.Finalize>(new U.Xbox.Finalize(), S.Finalize.Endpoint);

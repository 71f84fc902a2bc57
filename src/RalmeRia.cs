/*
 * Defines what a client build and a server share: command-line switch names, message types in two
 * parallel shapes, a port number and URL paths. The Unity-namespace messages are [Serializable]
 * classes with public fields. The Server-namespace copies use the same class and member names as
 * auto-properties, and each adds an Endpoint path constant. Every message inherits the console
 * address, build identity and SKU from its MessageBase.
 */
using System;

namespace Hinterland
{
    public static class CommandLine
    {
        /// <summary>
        /// These switch strings are static readonly rather than const, so their values are read at
        /// run time instead of being copied into callers.
        /// </summary>
        public static readonly string SetHinterlandMachine = "-jsHAddr";
        public static readonly string SetBuildIdentity = "-jsHBuild";
        public static readonly string SetBuildSku = "-jsHSku";
        public static readonly string SetBuildConsole = "-jsHConsole";
        public static readonly string SetReloadPoints = "-jsHReloadPoints";
    }
}
namespace Hinterland.Messages.Unity
{
    [Serializable]
    public class MessageBase
    {
        public string ConsoleAddress;
        public string BuildIdentity;
        public string BuildSku;
    }
}

namespace Hinterland.Messages.Unity.Xbox
{
    [Serializable]
    public class Handshake : MessageBase
    {
    }

    [Serializable]
    public class InstrumentationAction : MessageBase
    {
        public string Context;
        public bool Start;
    }

    [Serializable]
    public class TriggerVideoCapture : MessageBase
    {
        public string Context;
        /// <summary>
        /// Whole seconds; no range is set, and zero or negative values are not checked.
        /// </summary>
        public int LengthInSeconds;
    }

    [Serializable]
    public class Finalize : MessageBase
    {
    }
}

namespace Hinterland.Messages.Server
{
    /// <summary>
    /// Mirrors the Unity MessageBase member by member, so renaming a member on one side needs the
    /// same rename on the other to keep the two shapes matching.
    /// </summary>
    public class MessageBase
    {
        public string ConsoleAddress { get; set; }
        public string BuildIdentity { get; set; }
        public string BuildSku { get; set; }
    }
}

namespace Hinterland.Messages.Server.Xbox
{
    public class Handshake : MessageBase
    {
        /// <summary>
        /// Endpoint paths begin with a slash, as Web.Root does.
        /// </summary>
        public const string Endpoint = "/handshake";
    }

    public class InstrumentationAction : MessageBase
    {
        public const string Endpoint = "/instrument";
        public string Context { get; set; }
        public bool Start { get; set; }
    }

    public class TriggerVideoCapture : MessageBase
    {
        public const string Endpoint = "/video";
        public string Context { get; set; }
        public int LengthInSeconds { get; set; }
    }

    public class Finalize : MessageBase
    {
        public const string Endpoint = "/finalize";
    }
}

namespace Hinterland
{
    public static class ServerConstants
    {
        /// <summary>
        /// Being const, the value is compiled into every caller, so changing it means rebuilding
        /// them.
        /// </summary>
        public const int Port = 2021;
    }
}

namespace Hinterland.Messages.Server.Xbox
{
    public static class Web
    {
        public const string Root = "/xbox";
    }
}

/*
 * Builds the protobuf file descriptor for an update-user-room request message and its
 * acknowledgement once per process, and exposes it through a static property. The static
 * constructor decodes embedded descriptor bytes and links them against four dependency
 * descriptors. Reading each dependency's Descriptor runs that class's own static initialization
 * first. It then binds the two generated message classes and their parsers to the descriptor's
 * message types.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public static class FIZZPUpdateUserRoomRequestReflection {

    #region Descriptor
    /// <summary>
    /// The first read runs the static constructor, so callers get the built descriptor; if building
    /// fails, the read throws TypeInitializationException.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static FIZZPUpdateUserRoomRequestReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiBGSVpaUFVwZGF0ZVVzZXJSb29tUmVxdWVzdC5wcm90bxoZRklaWlBSb29t",
            "c3RhdHVzRW51bS5wcm90bxoSRklaWlBXYXJuaW5nLnByb3RvGhNGSVpaUFVz",
            "ZXJSb29tLnByb3RvGhVGSVpaUEVycm9yQ29kZXMucHJvdG8igwEKGkZJWlpV",
            "cGRhdGVVc2VyUm9vbVJlcXVlc3RQEg0KBXRva2VuGAEgASgJEg4KBnJvb21J",
            "RBgCIAEoCRIkCgp1cGRhdGVUeXBlGAMgASgOMhAuRklaWlJvb21TdGF0dXNQ",
            "EiAKGGNsaWVudF91cGRhdGVkX3RpbWVzdGFtcBgEIAEoCSK9AQodRklaWlVw",
            "ZGF0ZVVzZXJSb29tUmVxdWVzdEFja1ASHgoHd2FybmluZxgBIAMoCzINLkZJ",
            "WlpXYXJuaW5nUBIOCgZzdGF0dXMYAiABKAgSIgoKdXNlckluUm9vbRgDIAEo",
            "CzIOLkZJWlpVc2VyUm9vbVASEQoJdGltZXN0YW1wGAQgASgJEiMKCWVycm9y",
            "Q29kZRgFIAEoDjIQLkZJWlpFcnJvckNvZGVzUBIQCghlcnJvck1zZxgGIAEo",
            "CWIGcHJvdG8z"));
      // Each property-name array is matched by position to its message's declared fields, and the
      // null entries mean no oneofs, nested enums or nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::FIZZPRoomstatusEnumReflection.Descriptor, global::FIZZPWarningReflection.Descriptor, global::FIZZPUserRoomReflection.Descriptor, global::FIZZPErrorCodesReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::FIZZUpdateUserRoomRequestP), global::FIZZUpdateUserRoomRequestP.Parser, new[]{ "Token", "RoomID", "UpdateType", "ClientUpdatedTimestamp" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::FIZZUpdateUserRoomRequestAckP), global::FIZZUpdateUserRoomRequestAckP.Parser, new[]{ "Warning", "Status", "UserInRoom", "Timestamp", "ErrorCode", "ErrorMsg" }, null, null, null)
          }));
    }
    #endregion

}

#endregion Designer generated code

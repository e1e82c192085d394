/*
 * Builds the protobuf file descriptor for FIZZTransferRoomOwnershipRequestP and
 * FIZZTransferRoomOwnershipAckP from an embedded serialized blob, the first time the class is
 * used. The static constructor reads the warning and error-code descriptors first, so their static
 * constructors run before this one finishes. It then binds each message class and its parser to
 * the descriptor.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public static class FIZZPTransferRoomOwnershipReflection {
  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static FIZZPTransferRoomOwnershipReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "CiBGSVpaUFRyYW5zZmVyUm9vbU93bmVyc2hpcC5wcm90bxoSRklaWlBXYXJu",
          "aW5nLnByb3RvGhVGSVpaUEVycm9yQ29kZXMucHJvdG8iXwohRklaWlRyYW5z",
          "ZmVyUm9vbU93bmVyc2hpcFJlcXVlc3RQEg0KBXRva2VuGAEgASgJEg4KBnJv",
          "b21JRBgCIAEoCRIbChNuZXh0T3duZXJHYW1lVXNlcklkGAMgASgJIoYBCh1G",
          "SVpaVHJhbnNmZXJSb29tT3duZXJzaGlwQWNrUBIeCgd3YXJuaW5nGAEgAygL",
          "Mg0uRklaWldhcm5pbmdQEg4KBnN0YXR1cxgCIAEoCBIjCgllcnJvckNvZGUY",
          "AyABKA4yEC5GSVpaRXJyb3JDb2Rlc1ASEAoIZXJyb3JNc2cYBCABKAliBnBy",
          "b3RvMw=="));
    // The property-name arrays must list each message's fields in declaration order, so reflection
    // maps Token, RoomID and NextOwnerGameUserId, and Warning, Status, ErrorCode and ErrorMsg, to
    // the right properties.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::FIZZPWarningReflection.Descriptor, global::FIZZPErrorCodesReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::FIZZTransferRoomOwnershipRequestP), global::FIZZTransferRoomOwnershipRequestP.Parser, new[]{ "Token", "RoomID", "NextOwnerGameUserId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::FIZZTransferRoomOwnershipAckP), global::FIZZTransferRoomOwnershipAckP.Parser, new[]{ "Warning", "Status", "ErrorCode", "ErrorMsg" }, null, null, null)
        }));
  }
  #endregion

}
#endregion Designer generated code

/*
 * Builds the protobuf file descriptor for a message with warning, room ID, status, timestamp,
 * error code and error message fields, and exposes it through Descriptor. The static constructor
 * decodes the embedded bytes once and links them to the warning and error-code descriptors, the
 * FIZZOnRoomDeletedP type and its parser.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>Holder for reflection information generated from FIZZPOnRoomDeleted.proto</summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public static partial class FIZZPOnRoomDeletedReflection {
  #region Descriptor

  /// <summary>File descriptor for FIZZPOnRoomDeleted.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    // The static constructor has finished before this getter first returns, so the field is never
    // seen unset.
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static FIZZPOnRoomDeletedReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChhGSVpaUE9uUm9vbURlbGV0ZWQucHJvdG8aEkZJWlpQV2FybmluZy5wcm90",
          "bxoVRklaWlBFcnJvckNvZGVzLnByb3RvIp4BChJGSVpaT25Sb29tRGVsZXRl",
          "ZFASHgoHd2FybmluZxgBIAMoCzINLkZJWlpXYXJuaW5nUBIOCgZyb29tSUQY",
          "AiABKAkSDgoGc3RhdHVzGAMgASgIEhEKCXRpbWVzdGFtcBgEIAEoCRIjCgll",
          "cnJvckNvZGUYBSABKA4yEC5GSVpaRXJyb3JDb2Rlc1ASEAoIZXJyb3JNc2cY",
          "BiABKAliBnByb3RvMw=="));
    // Reading each dependency's Descriptor runs that class's initialization first. Property names
    // map to fields by position, and the nulls mean no enums, oneofs or nested messages.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::FIZZPWarningReflection.Descriptor, global::FIZZPErrorCodesReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::FIZZOnRoomDeletedP), global::FIZZOnRoomDeletedP.Parser, new[]{ "Warning", "RoomID", "Status", "Timestamp", "ErrorCode", "ErrorMsg" }, null, null, null)
        }));
  }
  #endregion
}
#endregion Designer generated code

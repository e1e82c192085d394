/*
 * Builds the protobuf file descriptor for the FIZZOnJoinRoomP message and exposes it through
 * Descriptor. The static constructor decodes an embedded serialized descriptor, links it to the
 * descriptors of four dependency files, and maps the message to its CLR type, parser and six
 * property names. Any read of Descriptor runs the static constructor first, so callers never see
 * it unset.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>Holder for reflection information generated from FIZZPOnJoinRoom.proto</summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public static class FIZZPOnJoinRoomReflection {
  #region Descriptor
  /// <summary>File descriptor for FIZZPOnJoinRoom.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Reading each dependency's Descriptor here first runs that holder class's own static
  /// constructor.
  /// </summary>
  static FIZZPOnJoinRoomReflection() {
    // The Base64 text holds the serialized descriptor bytes, and Convert.FromBase64String throws
    // FormatException if it is not valid Base64.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChVGSVpaUE9uSm9pblJvb20ucHJvdG8aFkZJWlpQVXNlclByb2ZpbGUucHJv",
          "dG8aE0ZJWlpQVXNlclJvb20ucHJvdG8aEkZJWlpQV2FybmluZy5wcm90bxoV",
          "RklaWlBFcnJvckNvZGVzLnByb3RvItEBCg9GSVpaT25Kb2luUm9vbVASHAoE",
          "cm9vbRgBIAEoCzIOLkZJWlpVc2VyUm9vbVASJAoJaW52aXRlZEJ5GAIgASgL",
          "MhEuRklaWlVzZXJQcm9maWxlUBIjCgt1c2Vyc0luUm9vbRgDIAMoCzIOLkZJ",
          "WlpVc2VyUm9vbVASHgoHd2FybmluZxgEIAMoCzINLkZJWlpXYXJuaW5nUBIj",
          "CgllcnJvckNvZGUYBSABKA4yEC5GSVpaRXJyb3JDb2Rlc1ASEAoIZXJyb3JN",
          "c2cYBiABKAliBnByb3RvMw=="));
    // The null passes no top-level enum types, and the nested array maps the single message to its
    // type, parser and property names.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::FIZZPUserProfileReflection.Descriptor, global::FIZZPUserRoomReflection.Descriptor, global::FIZZPWarningReflection.Descriptor, global::FIZZPErrorCodesReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::FIZZOnJoinRoomP), global::FIZZOnJoinRoomP.Parser, new[]{ "Room", "InvitedBy", "UsersInRoom", "Warning", "ErrorCode", "ErrorMsg" }, null, null, null)
        }));
  }
  #endregion
}
#endregion Designer generated code

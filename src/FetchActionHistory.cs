/*
 * Defines a request message (token, room id, last-fetched action id, page size) and a response
 * message (warnings, status, error code and message, a list of actions, and two last-fetched
 * strings), and registers both with protobuf reflection. The reflection class builds its
 * descriptor once, after forcing the warning, on-action and error-code descriptors it depends on
 * to be built, and each message picks its own descriptor by index. Each message keeps its fields
 * in private backing values. It writes only non-default fields, in ascending field-number order.
 * When parsing, it keeps unrecognised fields so that they are written back out.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>
/// Holds the schema descriptor that both message classes below read their Descriptor from.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public static class FIZZPFetchActionHistoryReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Runs once, before Descriptor is first read. A failure to decode or build the descriptor makes
  /// every later access to the class throw a TypeInitializationException.
  /// </summary>
  static FIZZPFetchActionHistoryReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "Ch1GSVpaUEZldGNoQWN0aW9uSGlzdG9yeS5wcm90bxoSRklaWlBXYXJuaW5n",
          "LnByb3RvGhNGSVpaUE9uQWN0aW9uLnByb3RvGhVGSVpaUEVycm9yQ29kZXMu",
          "cHJvdG8ibgoeRklaWkZldGNoQWN0aW9uSGlzdG9yeVJlcXVlc3RQEg0KBXRv",
          "a2VuGAEgASgJEg4KBnJvb21JZBgCIAEoCRIbChNsYXN0RmV0Y2hlZEFjdGlv",
          "bklkGAQgASgJEhAKCHBhZ2VTaXplGAUgASgNIukBCh9GSVpaRmV0Y2hBY3Rp",
          "b25IaXN0b3J5UmVzcG9uc2VQEh4KB3dhcm5pbmcYASADKAsyDS5GSVpaV2Fy",
          "bmluZ1ASDgoGc3RhdHVzGAIgASgIEiMKCWVycm9yQ29kZRgDIAEoDjIQLkZJ",
          "WlpFcnJvckNvZGVzUBIQCghlcnJvck1zZxgEIAEoCRImCgdhY3Rpb25zGAUg",
          "AygLMhUuRklaWk9uQWN0aW9uUmVxdWVzdFASGwoTbGFzdEZldGNoZWRBY3Rp",
          "b25JZBgGIAEoCRIaChJsYXN0RmV0Y2hlZFVwZGF0ZWQYByABKAliBnByb3Rv",
          "Mw=="));
    // The dependencies are passed as Descriptor properties, so reading them runs those classes'
    // static constructors first; this descriptor's fields refer to the warning, action and
    // error-code types. The order of the type-info list sets the MessageTypes indexes: the request
    // is 0 and the response is 1. Each name array lists the C# properties for that message's
    // fields, in field order.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::FIZZPWarningReflection.Descriptor, global::FIZZPOnActionReflection.Descriptor, global::FIZZPErrorCodesReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::FIZZFetchActionHistoryRequestP), global::FIZZFetchActionHistoryRequestP.Parser, new[]{ "Token", "RoomId", "LastFetchedActionId", "PageSize" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::FIZZFetchActionHistoryResponseP), global::FIZZFetchActionHistoryResponseP.Parser, new[]{ "Warning", "Status", "ErrorCode", "ErrorMsg", "Actions", "LastFetchedActionId", "LastFetchedUpdated" }, null, null, null)
        }));
  }
  #endregion

}
#region Messages
public sealed partial class FIZZFetchActionHistoryRequestP : pb::IMessage<FIZZFetchActionHistoryRequestP> {
  /// <summary>
  /// The lambda gives the parser an empty instance, which it fills through
  /// MergeFrom(CodedInputStream). Parser exposes this for parsing bytes or streams.
  /// </summary>
  private static readonly pb::MessageParser<FIZZFetchActionHistoryRequestP> _parser = new pb::MessageParser<FIZZFetchActionHistoryRequestP>(() => new FIZZFetchActionHistoryRequestP());
  /// <summary>
  /// Stays null until a field with an unrecognised tag is parsed or merged in. The methods below
  /// either check it for null or pass it to static UnknownFieldSet helpers.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<FIZZFetchActionHistoryRequestP> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 because the request is listed first in the reflection class's type info.
    get { return global::FIZZPFetchActionHistoryReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public FIZZFetchActionHistoryRequestP() {
  }

  /// <summary>
  /// Strings are immutable, so sharing them is enough. The unknown fields go through
  /// UnknownFieldSet.Clone rather than taking the same reference.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public FIZZFetchActionHistoryRequestP(FIZZFetchActionHistoryRequestP other) : this() {
    token_ = other.token_;
    roomId_ = other.roomId_;
    lastFetchedActionId_ = other.lastFetchedActionId_;
    pageSize_ = other.pageSize_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public FIZZFetchActionHistoryRequestP Clone() {
    return new FIZZFetchActionHistoryRequestP(this);
  }

  /// <summary>
  /// Field 1 is length-delimited, which gives the wire tag (1 &lt;&lt; 3) | 2 = 10 used in WriteTo
  /// and in the parse switch. It defaults to an empty string and the setter throws
  /// ArgumentNullException on null, so the Length checks elsewhere never see null.
  /// </summary>
  public const int TokenFieldNumber = 1;
  private string token_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Token {
    get { return token_; }
    set {
      token_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// Field 2 is length-delimited: tag (2 &lt;&lt; 3) | 2 = 18.
  /// </summary>
  public const int RoomIdFieldNumber = 2;
  private string roomId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string RoomId {
    get { return roomId_; }
    set {
      roomId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// Field 4 gives tag (4 &lt;&lt; 3) | 2 = 34. The response has a field with the same name under
  /// number 6, so the two do not line up on the wire.
  /// </summary>
  public const int LastFetchedActionIdFieldNumber = 4;
  private string lastFetchedActionId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string LastFetchedActionId {
    get { return lastFetchedActionId_; }
    set {
      lastFetchedActionId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// Field 5 is a varint (wire type 0), which gives tag 40. Zero is both the default and the value
  /// that is never sent, so an explicit page size of 0 cannot be told apart from an unset one.
  /// </summary>
  public const int PageSizeFieldNumber = 5;
  private uint pageSize_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint PageSize {
    get { return pageSize_; }
    set {
      pageSize_ = value;
    }
  }

  /// <summary>
  /// "as" yields null for any other type, so the typed Equals returns false for it.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as FIZZFetchActionHistoryRequestP);
  }

  /// <summary>
  /// Compares every declared field plus the unknown fields, so two requests that differ only in an
  /// unrecognised field they were parsed with are unequal.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(FIZZFetchActionHistoryRequestP other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Token != other.Token) return false;
    if (RoomId != other.RoomId) return false;
    if (LastFetchedActionId != other.LastFetchedActionId) return false;
    if (PageSize != other.PageSize) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Starts at 1 and XORs in each field that is not at its default. Messages that Equals calls
  /// equal therefore hash alike, since default fields add nothing on either side.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (Token.Length != 0) hash ^= Token.GetHashCode();
    if (RoomId.Length != 0) hash ^= RoomId.GetHashCode();
    if (LastFetchedActionId.Length != 0) hash ^= LastFetchedActionId.GetHashCode();
    if (PageSize != 0) hash ^= PageSize.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  /// <summary>
  /// Gives a JSON-style text of the message for logs and debugging, not the binary wire form.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Sums the tag byte plus the encoded value for each non-default field; every tag fits in one
  /// byte because every field number here is below 16. For example, Token "abc" costs 1 tag + 1
  /// length + 3 bytes = 5, and PageSize 300 costs 1 + a 2-byte varint = 3, so the result is 8.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (Token.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Token);
    }
    if (RoomId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(RoomId);
    }
    if (LastFetchedActionId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(LastFetchedActionId);
    }
    if (PageSize != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(PageSize);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// Must write exactly what CalculateSize counted, skipping the same default values, because an
  /// outer message uses that size as this message's length prefix.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (Token.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Token);
    }
    if (RoomId.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(RoomId);
    }
    if (LastFetchedActionId.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(LastFetchedActionId);
    }
    if (PageSize != 0) {
      output.WriteRawTag(40);
      output.WriteUInt32(PageSize);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  /// <summary>
  /// Copies only fields that are non-default in other, so a merge cannot clear a field to empty or
  /// zero; a null other is ignored. For example, merging {PageSize 20, Token ""} into {Token "t"}
  /// leaves Token "t" and sets PageSize to 20.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(FIZZFetchActionHistoryRequestP other) {
    if (other == null) {
      return;
    }
    if (other.Token.Length != 0) {
      Token = other.Token;
    }
    if (other.RoomId.Length != 0) {
      RoomId = other.RoomId;
    }
    if (other.LastFetchedActionId.Length != 0) {
      LastFetchedActionId = other.LastFetchedActionId;
    }
    if (other.PageSize != 0) {
      PageSize = other.PageSize;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Reads tags until ReadTag returns 0 at the end of input. A known tag overwrites its field, so
  /// if a field appears twice the last value wins. Any other tag, including a known field number
  /// with an unexpected wire type, is kept in _unknownFields.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          Token = input.ReadString();
          break;
        }
        case 18: {
          RoomId = input.ReadString();
          break;
        }
        case 34: {
          LastFetchedActionId = input.ReadString();
          break;
        }
        case 40: {
          PageSize = input.ReadUInt32();
          break;
        }
      }
    }
  }
}

public sealed partial class FIZZFetchActionHistoryResponseP : pb::IMessage<FIZZFetchActionHistoryResponseP> {
  /// <summary>
  /// Same parser pattern as the request: new empty instances are filled through
  /// MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<FIZZFetchActionHistoryResponseP> _parser = new pb::MessageParser<FIZZFetchActionHistoryResponseP>(() => new FIZZFetchActionHistoryResponseP());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<FIZZFetchActionHistoryResponseP> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 1, the second type registered in the reflection class.
    get { return global::FIZZPFetchActionHistoryReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public FIZZFetchActionHistoryResponseP() {
  }

  /// <summary>
  /// Both repeated lists are replaced through Clone rather than shared, so adding to the copy's
  /// Warning or Actions leaves the source's lists unchanged.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public FIZZFetchActionHistoryResponseP(FIZZFetchActionHistoryResponseP other) : this() {
    warning_ = other.warning_.Clone();
    status_ = other.status_;
    errorCode_ = other.errorCode_;
    errorMsg_ = other.errorMsg_;
    actions_ = other.actions_.Clone();
    lastFetchedActionId_ = other.lastFetchedActionId_;
    lastFetchedUpdated_ = other.lastFetchedUpdated_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public FIZZFetchActionHistoryResponseP Clone() {
    return new FIZZFetchActionHistoryResponseP(this);
  }

  /// <summary>
  /// Field 1 is a repeated message. The codec is built with tag (1 &lt;&lt; 3) | 2 = 10 and the
  /// warning parser, and it sizes, writes and reads each element. The list is readonly and has no
  /// setter, so callers add to or clear the existing list instead of replacing it.
  /// </summary>
  public const int WarningFieldNumber = 1;
  private static readonly pb::FieldCodec<global::FIZZWarningP> _repeated_warning_codec
      = pb::FieldCodec.ForMessage(10, global::FIZZWarningP.Parser);
  private readonly pbc::RepeatedField<global::FIZZWarningP> warning_ = new pbc::RepeatedField<global::FIZZWarningP>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::FIZZWarningP> Warning {
    get { return warning_; }
  }

  public const int StatusFieldNumber = 2;
  /// <summary>
  /// Field 2 is a varint: tag (2 &lt;&lt; 3) | 0 = 16. False is the default and is not written.
  /// </summary>
  private bool status_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Status {
    get { return status_; }
    set {
      status_ = value;
    }
  }

  public const int ErrorCodeFieldNumber = 3;
  /// <summary>
  /// Starts at ErrorNone (0). Field 3 is a varint, which gives tag 24.
  /// </summary>
  private global::FIZZErrorCodesP errorCode_ = global::FIZZErrorCodesP.ErrorNone;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::FIZZErrorCodesP ErrorCode {
    get { return errorCode_; }
    set {
      errorCode_ = value;
    }
  }

  /// <summary>
  /// Field 4 is length-delimited: tag 34. Null is rejected as for the other strings.
  /// </summary>
  public const int ErrorMsgFieldNumber = 4;
  private string errorMsg_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ErrorMsg {
    get { return errorMsg_; }
    set {
      errorMsg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// Field 5 gives tag (5 &lt;&lt; 3) | 2 = 42. Each element is a whole FIZZOnActionRequestP,
  /// written as its own length-prefixed entry.
  /// </summary>
  public const int ActionsFieldNumber = 5;
  private static readonly pb::FieldCodec<global::FIZZOnActionRequestP> _repeated_actions_codec
      = pb::FieldCodec.ForMessage(42, global::FIZZOnActionRequestP.Parser);
  private readonly pbc::RepeatedField<global::FIZZOnActionRequestP> actions_ = new pbc::RepeatedField<global::FIZZOnActionRequestP>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::FIZZOnActionRequestP> Actions {
    get { return actions_; }
  }

  /// <summary>
  /// Field 6 gives tag 50. This number differs from the request's LastFetchedActionId, which uses
  /// 4.
  /// </summary>
  public const int LastFetchedActionIdFieldNumber = 6;
  private string lastFetchedActionId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string LastFetchedActionId {
    get { return lastFetchedActionId_; }
    set {
      lastFetchedActionId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// Field 7 gives tag 58.
  /// </summary>
  public const int LastFetchedUpdatedFieldNumber = 7;
  private string lastFetchedUpdated_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string LastFetchedUpdated {
    get { return lastFetchedUpdated_; }
    set {
      lastFetchedUpdated_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as FIZZFetchActionHistoryResponseP);
  }

  /// <summary>
  /// Lists are compared with RepeatedField.Equals, element by element in order, so the same actions
  /// in a different order make two responses unequal.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(FIZZFetchActionHistoryResponseP other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if(!warning_.Equals(other.warning_)) return false;
    if (Status != other.Status) return false;
    if (ErrorCode != other.ErrorCode) return false;
    if (ErrorMsg != other.ErrorMsg) return false;
    if(!actions_.Equals(other.actions_)) return false;
    if (LastFetchedActionId != other.LastFetchedActionId) return false;
    if (LastFetchedUpdated != other.LastFetchedUpdated) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// The lists are hashed unconditionally, unlike the scalar and string fields, which are skipped
  /// at their defaults.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    hash ^= warning_.GetHashCode();
    if (Status != false) hash ^= Status.GetHashCode();
    if (ErrorCode != global::FIZZErrorCodesP.ErrorNone) hash ^= ErrorCode.GetHashCode();
    if (ErrorMsg.Length != 0) hash ^= ErrorMsg.GetHashCode();
    hash ^= actions_.GetHashCode();
    if (LastFetchedActionId.Length != 0) hash ^= LastFetchedActionId.GetHashCode();
    if (LastFetchedUpdated.Length != 0) hash ^= LastFetchedUpdated.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Status adds 1 + 1: a one-byte tag and a one-byte bool. For example, Status true, ErrorCode
  /// ErrorRoomNotFound (701, a 2-byte varint) and ErrorMsg "x" give 2 + (1 + 2) + (1 + 1 + 1) = 8
  /// bytes, plus whatever the two list codecs report.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    size += warning_.CalculateSize(_repeated_warning_codec);
    if (Status != false) {
      size += 1 + 1;
    }
    if (ErrorCode != global::FIZZErrorCodesP.ErrorNone) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ErrorCode);
    }
    if (ErrorMsg.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMsg);
    }
    size += actions_.CalculateSize(_repeated_actions_codec);
    if (LastFetchedActionId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(LastFetchedActionId);
    }
    if (LastFetchedUpdated.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(LastFetchedUpdated);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// The list codecs write a tag before every element, and an empty list writes nothing. Fields go
  /// out in number order, 1 through 7.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    warning_.WriteTo(output, _repeated_warning_codec);
    if (Status != false) {
      output.WriteRawTag(16);
      output.WriteBool(Status);
    }
    if (ErrorCode != global::FIZZErrorCodesP.ErrorNone) {
      output.WriteRawTag(24);
      output.WriteEnum((int) ErrorCode);
    }
    if (ErrorMsg.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(ErrorMsg);
    }
    actions_.WriteTo(output, _repeated_actions_codec);
    if (LastFetchedActionId.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(LastFetchedActionId);
    }
    if (LastFetchedUpdated.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(LastFetchedUpdated);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  /// <summary>
  /// Lists are appended to, not replaced: merging a response with 2 actions into one holding 3
  /// leaves 5. Other fields are copied only when non-default in other, so ErrorNone in other never
  /// resets an existing code.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(FIZZFetchActionHistoryResponseP other) {
    if (other == null) {
      return;
    }
    warning_.Add(other.warning_);
    if (other.Status != false) {
      Status = other.Status;
    }
    if (other.ErrorCode != global::FIZZErrorCodesP.ErrorNone) {
      ErrorCode = other.ErrorCode;
    }
    if (other.ErrorMsg.Length != 0) {
      ErrorMsg = other.ErrorMsg;
    }
    actions_.Add(other.actions_);
    if (other.LastFetchedActionId.Length != 0) {
      LastFetchedActionId = other.LastFetchedActionId;
    }
    if (other.LastFetchedUpdated.Length != 0) {
      LastFetchedUpdated = other.LastFetchedUpdated;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Each tag 10 or 42 adds one element, so entries build up across the stream. The error code is
  /// cast and stored directly into errorCode_, so a number with no FIZZErrorCodesP member is kept
  /// as that number rather than rejected.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          warning_.AddEntriesFrom(input, _repeated_warning_codec);
          break;
        }
        case 16: {
          Status = input.ReadBool();
          break;
        }
        case 24: {
          errorCode_ = (global::FIZZErrorCodesP) input.ReadEnum();
          break;
        }
        case 34: {
          ErrorMsg = input.ReadString();
          break;
        }
        case 42: {
          actions_.AddEntriesFrom(input, _repeated_actions_codec);
          break;
        }
        case 50: {
          LastFetchedActionId = input.ReadString();
          break;
        }
        case 58: {
          LastFetchedUpdated = input.ReadString();
          break;
        }
      }
    }
  }
}
#endregion

#endregion Designer generated code

/*
 * Holds a list of warnings, a list of user-room entries, a status flag, a timestamp string, an
 * optional error code and message, and an integer source. It converts them to and from the
 * protobuf wire format. WriteTo emits fields in ascending field-number order, CalculateSize must
 * count the same bytes, and MergeFrom(CodedInputStream) accepts the tags WriteTo produces. Default
 * values (empty list, false, empty string, unknown0, zero) are never written, hashed or merged
 * over. They are therefore indistinguishable from fields that were never set.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed class FIZZOnJoinRoomRequestP : pb::IMessage<FIZZOnJoinRoomRequestP> {
  /// <summary>
  /// The parser builds instances through the parameterless constructor, then fills them via
  /// MergeFrom(CodedInputStream).
  /// </summary>
  private static readonly pb::MessageParser<FIZZOnJoinRoomRequestP> _parser = new pb::MessageParser<FIZZOnJoinRoomRequestP>(() => new FIZZOnJoinRoomRequestP());
  public static pb::MessageParser<FIZZOnJoinRoomRequestP> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 0 binds this class to the first message type in its reflection descriptor.
    get { return global::FIZZPOnJoinRoomRequestReflection.Descriptor.MessageTypes[0]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public FIZZOnJoinRoomRequestP() {
  }

  /// <summary>
  /// Both lists are cloned entry by entry, so the copy owns its own warnings and requests; scalars
  /// and immutable strings are copied directly.
  /// </summary>
  public FIZZOnJoinRoomRequestP(FIZZOnJoinRoomRequestP other) : this() {
    warning_ = other.warning_.Clone();
    requests_ = other.requests_.Clone();
    status_ = other.status_;
    timestamp_ = other.timestamp_;
    errorCode_ = other.errorCode_;
    errorMsg_ = other.errorMsg_;
    source_ = other.source_;
  }

  public FIZZOnJoinRoomRequestP Clone() {
    return new FIZZOnJoinRoomRequestP(this);
  }

  /// <summary>Field number for the "Warning" field.</summary>
  public const int WarningFieldNumber = 1;
  /// <summary>
  /// Tag 10 is field 1 × 8 + wire type 2; each warning is written as a length-delimited message.
  /// </summary>
  private static readonly pb::FieldCodec<global::FIZZWarningP> _repeated_warning_codec
      = pb::FieldCodec.ForMessage(10, global::FIZZWarningP.Parser);
  private readonly pbc::RepeatedField<global::FIZZWarningP> warning_ = new pbc::RepeatedField<global::FIZZWarningP>();
  public pbc::RepeatedField<global::FIZZWarningP> Warning {
    get { return warning_; }
  }

  /// <summary>Field number for the "Requests" field.</summary>
  public const int RequestsFieldNumber = 2;
  /// <summary>
  /// Tag 18 is field 2 × 8 + wire type 2, one length-delimited entry per request.
  /// </summary>
  private static readonly pb::FieldCodec<global::FIZZUserRoomP> _repeated_requests_codec
      = pb::FieldCodec.ForMessage(18, global::FIZZUserRoomP.Parser);
  private readonly pbc::RepeatedField<global::FIZZUserRoomP> requests_ = new pbc::RepeatedField<global::FIZZUserRoomP>();
  public pbc::RepeatedField<global::FIZZUserRoomP> Requests {
    get { return requests_; }
  }

  /// <summary>Field number for the "Status" field.</summary>
  public const int StatusFieldNumber = 3;
  /// <summary>
  /// False is the default and is never written, so only true reaches the wire.
  /// </summary>
  private bool status_;
  public bool Status {
    get { return status_; }
    set {
      status_ = value;
    }
  }

  /// <summary>Field number for the "Timestamp" field.</summary>
  public const int TimestampFieldNumber = 4;
  private string timestamp_ = "";
  public string Timestamp {
    get { return timestamp_; }
    set {
      // Null is rejected by an exception; an empty string is the unset value and is omitted on
      // write.
      timestamp_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "ErrorCode" field.</summary>
  public const int ErrorCodeFieldNumber = 5;
  private global::FIZZErrorCodesP errorCode_ = global::FIZZErrorCodesP.FIZZErrorCodesPunknown0;
  /// <summary>
  /// FIZZErrorCodesP, optional, This is not a required field at the sender side
  /// </summary>
  public global::FIZZErrorCodesP ErrorCode {
    get { return errorCode_; }
    set {
      errorCode_ = value;
    }
  }

  /// <summary>Field number for the "ErrorMsg" field.</summary>
  public const int ErrorMsgFieldNumber = 6;
  private string errorMsg_ = "";
  /// <summary>
  /// string, optional, This is not a required field at the sender side
  /// </summary>
  public string ErrorMsg {
    get { return errorMsg_; }
    set {
      errorMsg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "Source" field.</summary>
  public const int SourceFieldNumber = 7;
  /// <summary>
  /// Zero is the default and is omitted on write; a negative value is encoded by WriteInt32 as a
  /// ten-byte varint.
  /// </summary>
  private int source_;
  public int Source {
    get { return source_; }
    set {
      source_ = value;
    }
  }

  public override bool Equals(object other) {
    return Equals(other as FIZZOnJoinRoomRequestP);
  }

  /// <summary>
  /// Compares the lists element by element in order, then each scalar; strings compare ordinally.
  /// </summary>
  public bool Equals(FIZZOnJoinRoomRequestP other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if(!warning_.Equals(other.warning_)) return false;
    if(!requests_.Equals(other.requests_)) return false;
    if (Status != other.Status) return false;
    if (Timestamp != other.Timestamp) return false;
    if (ErrorCode != other.ErrorCode) return false;
    if (ErrorMsg != other.ErrorMsg) return false;
    if (Source != other.Source) return false;
    return true;
  }

  public override int GetHashCode() {
    // Starts from 1 and XORs in only non-default scalars, so a message left at its defaults hashes
    // the same as a fresh instance.
    int hash = 1;
    hash ^= warning_.GetHashCode();
    hash ^= requests_.GetHashCode();
    if (Status != false) hash ^= Status.GetHashCode();
    if (Timestamp.Length != 0) hash ^= Timestamp.GetHashCode();
    if (ErrorCode != global::FIZZErrorCodesP.FIZZErrorCodesPunknown0) hash ^= ErrorCode.GetHashCode();
    if (ErrorMsg.Length != 0) hash ^= ErrorMsg.GetHashCode();
    if (Source != 0) hash ^= Source.GetHashCode();
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    // Each repeated field writes one tag-prefixed entry per element and nothing when empty.
    warning_.WriteTo(output, _repeated_warning_codec);
    requests_.WriteTo(output, _repeated_requests_codec);
    if (Status != false) {
      // Tag 24 is field 3 × 8 + wire type 0, a varint.
      output.WriteRawTag(24);
      output.WriteBool(Status);
    }
    if (Timestamp.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(Timestamp);
    }
    if (ErrorCode != global::FIZZErrorCodesP.FIZZErrorCodesPunknown0) {
      output.WriteRawTag(40);
      output.WriteEnum((int) ErrorCode);
    }
    if (ErrorMsg.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(ErrorMsg);
    }
    if (Source != 0) {
      // Tag 56 is field 7 × 8 + wire type 0.
      output.WriteRawTag(56);
      output.WriteInt32(Source);
    }
  }

  public int CalculateSize() {
    int size = 0;
    size += warning_.CalculateSize(_repeated_warning_codec);
    size += requests_.CalculateSize(_repeated_requests_codec);
    if (Status != false) {
      // One tag byte plus one varint byte holding true.
      size += 1 + 1;
    }
    if (Timestamp.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Timestamp);
    }
    if (ErrorCode != global::FIZZErrorCodesP.FIZZErrorCodesPunknown0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ErrorCode);
    }
    if (ErrorMsg.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMsg);
    }
    if (Source != 0) {
      // Example: Source = 300 needs a two-byte varint, so this adds 1 + 2 = 3.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Source);
    }
    return size;
  }

  /// <summary>
  /// Non-default scalars from other overwrite ours, so a false Status or zero Source in other
  /// cannot reset ours. Lists are appended, so merging the same message twice duplicates its
  /// entries. A null other is ignored.
  /// </summary>
  public void MergeFrom(FIZZOnJoinRoomRequestP other) {
    if (other == null) {
      return;
    }
    warning_.Add(other.warning_);
    requests_.Add(other.requests_);
    if (other.Status != false) {
      Status = other.Status;
    }
    if (other.Timestamp.Length != 0) {
      Timestamp = other.Timestamp;
    }
    if (other.ErrorCode != global::FIZZErrorCodesP.FIZZErrorCodesPunknown0) {
      ErrorCode = other.ErrorCode;
    }
    if (other.ErrorMsg.Length != 0) {
      ErrorMsg = other.ErrorMsg;
    }
    if (other.Source != 0) {
      Source = other.Source;
    }
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // The loop ends when ReadTag returns 0, at the end of the input or of the enclosing length
    // limit.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unrecognised tags are skipped and not kept.
          input.SkipLastField();
          break;
        case 10: {
          warning_.AddEntriesFrom(input, _repeated_warning_codec);
          break;
        }
        case 18: {
          // Each occurrence of tag 18 adds one request entry after any already present.
          requests_.AddEntriesFrom(input, _repeated_requests_codec);
          break;
        }
        case 24: {
          Status = input.ReadBool();
          break;
        }
        case 34: {
          // If Timestamp appears more than once in the input, each later value overwrites the
          // earlier one.
          Timestamp = input.ReadString();
          break;
        }
        case 40: {
          // The cast has no range check, so a number not declared in FIZZErrorCodesP survives as
          // its integer value.
          errorCode_ = (global::FIZZErrorCodesP) input.ReadEnum();
          break;
        }
        case 50: {
          ErrorMsg = input.ReadString();
          break;
        }
        case 56: {
          Source = input.ReadInt32();
          break;
        }
      }
    }
  }

}

#endregion


#endregion Designer generated code

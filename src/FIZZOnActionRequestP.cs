/*
 * Protocol Buffers message with eleven fields: two repeated message lists (Warning, Extensions),
 * eight strings, and the ErrorCode enum, converted to and from the proto3 wire format through
 * Google.Protobuf. Parser creates empty instances that MergeFrom(CodedInputStream) fills tag by
 * tag, while WriteTo and CalculateSize walk the same fields in field-number order and must agree
 * on what they emit, because the library sizes a message with CalculateSize before writing it with
 * WriteTo. Scalars at their default (empty string, OnSuccess) are not written, are ignored when
 * merging another message, and add nothing to the hash.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class FIZZOnActionRequestP : pb::IMessage<FIZZOnActionRequestP> {
    /// <summary>
    /// The factory yields a blank message, and parsing then fills it through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<FIZZOnActionRequestP> _parser = new pb::MessageParser<FIZZOnActionRequestP>(() => new FIZZOnActionRequestP());
    public static pb::MessageParser<FIZZOnActionRequestP> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is this message's position in the FIZZPOnActionReflection file descriptor, so it
      // must follow the declaration order in that descriptor.
      get { return global::FIZZPOnActionReflection.Descriptor.MessageTypes[0]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public FIZZOnActionRequestP() {
    }

    /// <summary>
    /// The repeated fields are cloned so that adding to or removing from the copy's lists leaves
    /// the source untouched; strings are immutable and the enum is a value, so plain assignment is
    /// enough.
    /// </summary>
    public FIZZOnActionRequestP(FIZZOnActionRequestP other) : this() {
      warning_ = other.warning_.Clone();
      token_ = other.token_;
      roomID_ = other.roomID_;
      extensions_ = other.extensions_.Clone();
      timestamp_ = other.timestamp_;
      nick_ = other.nick_;
      id_ = other.id_;
      fizzUserId_ = other.fizzUserId_;
      pubTimestamp_ = other.pubTimestamp_;
      errorCode_ = other.errorCode_;
      errorMsg_ = other.errorMsg_;
    }

    public FIZZOnActionRequestP Clone() {
      return new FIZZOnActionRequestP(this);
    }

    public const int WarningFieldNumber = 1;
    /// <summary>
    /// Tag 10 is (field 1 &lt;&lt; 3) | wire type 2 (length-delimited), the same value MergeFrom
    /// matches for this field.
    /// </summary>
    private static readonly pb::FieldCodec<global::FIZZWarningP> _repeated_warning_codec
        = pb::FieldCodec.ForMessage(10, global::FIZZWarningP.Parser);
    /// <summary>
    /// Readonly with no setter: callers edit the list in place, and merging appends to it rather
    /// than replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::FIZZWarningP> warning_ = new pbc::RepeatedField<global::FIZZWarningP>();
    public pbc::RepeatedField<global::FIZZWarningP> Warning {
      get { return warning_; }
    }

    public const int TokenFieldNumber = 2;
    private string token_ = "";
    public string Token {
      get { return token_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so the backing string is never null;
        // that is why the Length checks elsewhere cannot fail.
        token_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int RoomIDFieldNumber = 3;
    private string roomID_ = "";
    public string RoomID {
      get { return roomID_; }
      set {
        roomID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ExtensionsFieldNumber = 4;
    private static readonly pb::FieldCodec<global::FIZZRoomExtensionP> _repeated_extensions_codec
        = pb::FieldCodec.ForMessage(34, global::FIZZRoomExtensionP.Parser);
    private readonly pbc::RepeatedField<global::FIZZRoomExtensionP> extensions_ = new pbc::RepeatedField<global::FIZZRoomExtensionP>();
    public pbc::RepeatedField<global::FIZZRoomExtensionP> Extensions {
      get { return extensions_; }
    }

    public const int TimestampFieldNumber = 5;
    private string timestamp_ = "";
    public string Timestamp {
      get { return timestamp_; }
      set {
        timestamp_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int NickFieldNumber = 6;
    private string nick_ = "";
    public string Nick {
      get { return nick_; }
      set {
        nick_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int IdFieldNumber = 7;
    private string id_ = "";
    public string Id {
      get { return id_; }
      set {
        id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int FizzUserIdFieldNumber = 8;
    private string fizzUserId_ = "";
    public string FizzUserId {
      get { return fizzUserId_; }
      set {
        fizzUserId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int PubTimestampFieldNumber = 9;
    private string pubTimestamp_ = "";
    public string PubTimestamp {
      get { return pubTimestamp_; }
      set {
        pubTimestamp_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ErrorCodeFieldNumber = 10;
    /// <summary>
    /// OnSuccess is treated as the default, so a message that reports success puts no bytes for
    /// this field on the wire.
    /// </summary>
    private global::FIZZErrorCodesP errorCode_ = global::FIZZErrorCodesP.OnSuccess;
    public global::FIZZErrorCodesP ErrorCode {
      get { return errorCode_; }
      set {
        // No range check is made, so any numeric value cast to the enum is stored and later
        // written.
        errorCode_ = value;
      }
    }

    public const int ErrorMsgFieldNumber = 11;
    private string errorMsg_ = "";
    public string ErrorMsg {
      get { return errorMsg_; }
      set {
        errorMsg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as FIZZOnActionRequestP);
    }

    /// <summary>
    /// RepeatedField.Equals compares element by element in order, so the same warnings in a
    /// different order make the messages unequal.
    /// </summary>
    public bool Equals(FIZZOnActionRequestP other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!warning_.Equals(other.warning_)) return false;
      if (Token != other.Token) return false;
      if (RoomID != other.RoomID) return false;
      if(!extensions_.Equals(other.extensions_)) return false;
      if (Timestamp != other.Timestamp) return false;
      if (Nick != other.Nick) return false;
      if (Id != other.Id) return false;
      if (FizzUserId != other.FizzUserId) return false;
      if (PubTimestamp != other.PubTimestamp) return false;
      if (ErrorCode != other.ErrorCode) return false;
      if (ErrorMsg != other.ErrorMsg) return false;
      return true;
    }

    public override int GetHashCode() {
      // Default-valued scalars are skipped, matching WriteTo, so two equal messages always produce
      // the same hash.
      int hash = 1;
      hash ^= warning_.GetHashCode();
      if (Token.Length != 0) hash ^= Token.GetHashCode();
      if (RoomID.Length != 0) hash ^= RoomID.GetHashCode();
      hash ^= extensions_.GetHashCode();
      if (Timestamp.Length != 0) hash ^= Timestamp.GetHashCode();
      if (Nick.Length != 0) hash ^= Nick.GetHashCode();
      if (Id.Length != 0) hash ^= Id.GetHashCode();
      if (FizzUserId.Length != 0) hash ^= FizzUserId.GetHashCode();
      if (PubTimestamp.Length != 0) hash ^= PubTimestamp.GetHashCode();
      if (ErrorCode != global::FIZZErrorCodesP.OnSuccess) hash ^= ErrorCode.GetHashCode();
      if (ErrorMsg.Length != 0) hash ^= ErrorMsg.GetHashCode();
      return hash;
    }

    public override string ToString() {
      // The result is JSON text from the library's diagnostic formatter, meant for logs rather
      // than parsing.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Writes one tag-10 record per element; an empty list writes nothing.
      warning_.WriteTo(output, _repeated_warning_codec);
      if (Token.Length != 0) {
        // 18 = (2 << 3) | 2; each string tag below follows the same pattern, e.g. 26 for field 3
        // and 42 for field 5.
        output.WriteRawTag(18);
        output.WriteString(Token);
      }
      if (RoomID.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(RoomID);
      }
      extensions_.WriteTo(output, _repeated_extensions_codec);
      if (Timestamp.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Timestamp);
      }
      if (Nick.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Nick);
      }
      if (Id.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Id);
      }
      if (FizzUserId.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(FizzUserId);
      }
      if (PubTimestamp.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(PubTimestamp);
      }
      if (ErrorCode != global::FIZZErrorCodesP.OnSuccess) {
        // 80 = (10 << 3) | 0, a varint, which is why the enum is written as its integer value.
        output.WriteRawTag(80);
        output.WriteEnum((int) ErrorCode);
      }
      if (ErrorMsg.Length != 0) {
        // 90 = (11 << 3) | 2.
        output.WriteRawTag(90);
        output.WriteString(ErrorMsg);
      }
    }

    public int CalculateSize() {
      int size = 0;
      size += warning_.CalculateSize(_repeated_warning_codec);
      if (Token.Length != 0) {
        // Every tag here is below 128, so it takes one varint byte; ComputeStringSize adds the
        // length prefix to the UTF-8 byte count, e.g. "abc" gives 1 + (1 + 3) = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Token);
      }
      if (RoomID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RoomID);
      }
      size += extensions_.CalculateSize(_repeated_extensions_codec);
      if (Timestamp.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Timestamp);
      }
      if (Nick.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Nick);
      }
      if (Id.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
      }
      if (FizzUserId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FizzUserId);
      }
      if (PubTimestamp.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PubTimestamp);
      }
      if (ErrorCode != global::FIZZErrorCodesP.OnSuccess) {
        // The enum's integer value is sized as a varint after the one tag byte.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ErrorCode);
      }
      if (ErrorMsg.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMsg);
      }
      return size;
    }

    /// <summary>
    /// Null is ignored, lists are appended, and only non-default scalars overwrite; a field
    /// therefore cannot be reset to "" or OnSuccess by merging.
    /// </summary>
    public void MergeFrom(FIZZOnActionRequestP other) {
      if (other == null) {
        return;
      }
      warning_.Add(other.warning_);
      if (other.Token.Length != 0) {
        Token = other.Token;
      }
      if (other.RoomID.Length != 0) {
        RoomID = other.RoomID;
      }
      extensions_.Add(other.extensions_);
      if (other.Timestamp.Length != 0) {
        Timestamp = other.Timestamp;
      }
      if (other.Nick.Length != 0) {
        Nick = other.Nick;
      }
      if (other.Id.Length != 0) {
        Id = other.Id;
      }
      if (other.FizzUserId.Length != 0) {
        FizzUserId = other.FizzUserId;
      }
      if (other.PubTimestamp.Length != 0) {
        PubTimestamp = other.PubTimestamp;
      }
      if (other.ErrorCode != global::FIZZErrorCodesP.OnSuccess) {
        ErrorCode = other.ErrorCode;
      }
      if (other.ErrorMsg.Length != 0) {
        ErrorMsg = other.ErrorMsg;
      }
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are skipped and not kept, so they are lost if this message is
            // written out again.
            input.SkipLastField();
            break;
          case 10: {
            // Each tag-10 record appends one element, so records of the field spread across the
            // input all accumulate.
            warning_.AddEntriesFrom(input, _repeated_warning_codec);
            break;
          }
          case 18: {
            // If a scalar tag appears more than once, the last value read wins.
            Token = input.ReadString();
            break;
          }
          case 26: {
            RoomID = input.ReadString();
            break;
          }
          case 34: {
            extensions_.AddEntriesFrom(input, _repeated_extensions_codec);
            break;
          }
          case 42: {
            Timestamp = input.ReadString();
            break;
          }
          case 50: {
            Nick = input.ReadString();
            break;
          }
          case 58: {
            Id = input.ReadString();
            break;
          }
          case 66: {
            FizzUserId = input.ReadString();
            break;
          }
          case 74: {
            PubTimestamp = input.ReadString();
            break;
          }
          case 80: {
            // The backing field is set directly; the int from ReadEnum is cast without a range
            // check, so unknown numbers are kept.
            errorCode_ = (global::FIZZErrorCodesP) input.ReadEnum();
            break;
          }
          case 90: {
            ErrorMsg = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion


#endregion Designer generated code

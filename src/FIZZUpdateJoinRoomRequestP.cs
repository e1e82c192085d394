#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

/// <summary>AppUpdateJoinRoomRequestC
/// Custom Room Join Request
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed class FIZZUpdateJoinRoomRequestP : pb::IMessage<FIZZUpdateJoinRoomRequestP> {
  /// <summary>
  /// Join request for custom rooms: one token and a list of user room entries. An empty token is
  /// not written at all and reads back as "".
  /// </summary>
  private static readonly pb::MessageParser<FIZZUpdateJoinRoomRequestP> _parser = new pb::MessageParser<FIZZUpdateJoinRoomRequestP>(() => new FIZZUpdateJoinRoomRequestP());
  /// <summary>
  /// Tag 18 is field 2 with wire type 2. Each entry in requests is written as its own
  /// length-prefixed record with this tag.
  /// </summary>
  private static readonly pb::FieldCodec<global::FIZZUserRoomP> _repeated_requests_codec
      = pb::FieldCodec.ForMessage(18, global::FIZZUserRoomP.Parser);

  /// <summary>Field number for the "token" field.</summary>
  public const int TokenFieldNumber = 1;
  private string token_ = "";

  /// <summary>Field number for the "requests" field.</summary>
  public const int RequestsFieldNumber = 2;
  private readonly pbc::RepeatedField<global::FIZZUserRoomP> requests_ = new pbc::RepeatedField<global::FIZZUserRoomP>();
  
  /// <summary>Constructor</summary>
  public FIZZUpdateJoinRoomRequestP() {
  }

  /// <summary>Copy Constructor</summary>
  public FIZZUpdateJoinRoomRequestP(FIZZUpdateJoinRoomRequestP other) : this() {
    token_ = other.token_;
    // The request list is cloned so edits to the copy leave the source unchanged.
    requests_ = other.requests_.Clone();
  }

  /// <summary>Message descriptor</summary>
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>Message parser</summary>
  public static pb::MessageParser<FIZZUpdateJoinRoomRequestP> Parser { get { return _parser; } }

  /// <summary>Message descriptor</summary>
  public static pbr::MessageDescriptor Descriptor {
    get { return global::FIZZPUpdateJoinRoomRequestsReflection.Descriptor.MessageTypes[0]; }
  }

  /// <summary>Implementation of Clone</summary>
  public FIZZUpdateJoinRoomRequestP Clone() {
    return new FIZZUpdateJoinRoomRequestP(this);
  }

  public string Token {
    get { return token_; }
    set {
      // Null throws. An empty string means no token and is left off the wire.
      token_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public pbc::RepeatedField<global::FIZZUserRoomP> Requests {
    get { return requests_; }
  }

  /// <summary>Implementation of Equals</summary>
  public override bool Equals(object other) {
    return Equals(other as FIZZUpdateJoinRoomRequestP);
  }
  /// <summary>Parameter message to compare to</summary>
  public bool Equals(FIZZUpdateJoinRoomRequestP other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Token != other.Token) return false;
    // Order matters here, so the same entries in a different order compare unequal.
    if(!requests_.Equals(other.requests_)) return false;
    return true;
  }

  /// <summary>
  /// Calculates a hashcode for the current data in FIZZUpdateJoinRoomRequestP
  /// </summary>
  public override int GetHashCode() {
    int hash = 1;
    if (Token.Length != 0) hash ^= Token.GetHashCode();
    hash ^= requests_.GetHashCode();
    return hash;
  }

  /// <summary>
  /// Returns a string representation of this <c>FIZZUpdateJoinRoomRequestP</c>.
  /// </summary>
  /// <returns>A string representation of this <c>FIZZUpdateJoinRoomRequestP</c>.</returns>
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Writes the given object data for the current FIZZUpdateJoinRoomRequestP to the
  /// output stream.
  /// </summary>
  /// <param name="output">
  /// The stream to write to.
  /// </param>
  public void WriteTo(pb::CodedOutputStream output) {
    if (Token.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Token);
    }
    requests_.WriteTo(output, _repeated_requests_codec);
  }

  /// <summary>
  /// Computes the size of the encoded value of the current FIZZUpdateJoinRoomRequestP.
  /// </summary>
  /// <returns>
  /// The number of bytes required to write the current FIZZUpdateJoinRoomRequestP to
  /// the output stream.
  /// </returns>
  public int CalculateSize() {
    int size = 0;
    if (Token.Length != 0) {
      // This counts one tag byte plus the length prefix and UTF-8 bytes. For example, a 20-byte
      // token adds 1 + 1 + 20 = 22.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Token);
    }
    size += requests_.CalculateSize(_repeated_requests_codec);
    return size;
  }

  /// <summary>
  /// Merges another <c>FIZZUpdateJoinRoomRequestP</c> into this one, overwriting any singular fields
  /// with the values in the other.
  /// </summary>
  /// <param name="other">
  /// Object to merge data from
  /// </param>
  public void MergeFrom(FIZZUpdateJoinRoomRequestP other) {
    if (other == null) {
      return;
    }
    // An empty token in the other message leaves this token unchanged. Requests are always
    // appended, so merging the same message twice duplicates every entry.
    if (other.Token.Length != 0) {
      Token = other.Token;
    }
    requests_.Add(other.requests_);
  }

  /// <summary>
  /// Parses the data in input into the current
  /// <c>FIZZUpdateJoinRoomRequestP</c>.
  /// </summary>
  /// <param name="input">
  /// Input stream to parse the data from
  /// </param>
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unknown fields are skipped and not kept.
          input.SkipLastField();
          break;
        case 10: {
          Token = input.ReadString();
          break;
        }
        case 18: {
          // Each tag-18 record read adds one entry, so entries split across the input are joined
          // in arrival order.
          requests_.AddEntriesFrom(input, _repeated_requests_codec);
          break;
        }
      }
    }
  }
}

#endregion Designer generated code

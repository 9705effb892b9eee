/*
 * Holds a list of word item records as one protobuf message and converts it to and from the binary
 * wire format. MergeFrom(CodedInputStream) appends each tag 10 entry to the list and keeps other
 * tags as unknown fields. WriteTo writes the list and then those unknown fields, and CalculateSize
 * counts the same bytes. Equality, hashing, cloning and merging all act on just these two pieces
 * of state.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace SyriTra {
    public sealed class WordItemDB : IMessage<WordItemDB> {
        private UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static MessageParser<WordItemDB> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static MessageDescriptor Descriptor {
            // Index 1 selects this message from the descriptor's message list; WordItemEntity
            // reads index 0.
            get { return WordItemEntityReflection.Descriptor.MessageTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        MessageDescriptor IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public WordItemDB() {

        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public WordItemDB(WordItemDB other) : this() {
            list_ = other.list_.Clone();
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public WordItemDB Clone() {
            return new WordItemDB(this);
        }


        public const int ListFieldNumber = 1;
        /// <summary>
        /// Tag 10 is field 1 with wire type 2, that is (1 &lt;&lt; 3) | 2; each entity is written
        /// as this tag, then its length, then its own bytes.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<SyriTra.WordItemEntity> _repeated_list_codec
            = Google.Protobuf.FieldCodec.ForMessage(10, SyriTra.WordItemEntity.Parser);
        private readonly Google.Protobuf.Collections.RepeatedField<SyriTra.WordItemEntity> list_ = new Google.Protobuf.Collections.RepeatedField<SyriTra.WordItemEntity>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Google.Protobuf.Collections.RepeatedField<SyriTra.WordItemEntity> List {
            get { return list_; }
        }



        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            return Equals(other as WordItemDB);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(WordItemDB other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // The lists compare element by element in order, so the same entities in another order
            // make the messages unequal.
            if (!list_.Equals(other.list_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            int hash = 1;
            hash ^= list_.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            // Unknown fields are always written after the list entries, whatever position they had
            // in the input.
            list_.WriteTo(output, _repeated_list_codec);
            if (_unknownFields != null) {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            int size = 0;
            size += list_.CalculateSize(_repeated_list_codec);
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(WordItemDB other) {
            if (other == null) {
                return;
            }
            // Appends instead of replacing, so merging a message with two entities into one that
            // holds three leaves five.
            list_.Add(other.list_);
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop. Any other tag,
            // including field 1 with another wire type, lands in the unknown fields so WriteTo can
            // write it back.
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                    case 10: {
                            // Each tag 10 occurrence carries one entity, which is appended in
                            // stream order.
                            list_.AddEntriesFrom(input, _repeated_list_codec);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// The parser builds an empty instance with this factory and then merges the input into it.
        /// </summary>
        private static readonly MessageParser<WordItemDB> _parser = new MessageParser<WordItemDB>(() => new WordItemDB());


    }
}

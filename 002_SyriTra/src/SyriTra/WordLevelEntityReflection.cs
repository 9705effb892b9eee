using System;
using System.Linq;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pbr = global::Google.Protobuf.Reflection;
namespace SyriTra
{ 
    /// <summary>
    /// Holds the file descriptor for the word level schema, built once from the embedded serialized
    /// descriptor in the static constructor.
    /// </summary>
    public static class WordLevelEntityReflection {

        private static pbr::FileDescriptor descriptor;
        public static pbr::FileDescriptor Descriptor {
            get { return descriptor; }
        }
        static WordLevelEntityReflection() {
            byte[] descriptorData = global::System.Convert.FromBase64String(
                  string.Concat(
                    "ChVXb3JkTGV2ZWxFbnRpdHkucHJvdG8ibAoPV29yZExldmVsRW50aXR5EgoK",
                    "AklkGAEgASgFEgwKBE5hbWUYAiABKAkSEAoIUGxheWVySWQYAyABKAUSEwoL",
                    "TGV2ZWxGbG93SWQYBCABKAkSGAoQQ2FuR3JvdXBTZW50ZW5jZRgFIAEoCCIt",
                    "CgtXb3JkTGV2ZWxEQhIeCgRsaXN0GAEgAygLMhAuV29yZExldmVsRW50aXR5",
                    "YgZwcm90bzM="));
            // The CLR type info order must match the message order in the descriptor (level entity
            // first, then the table), and the property names must match the field declarations.
            descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
                new pbr::FileDescriptor[] { },
                new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
                  new pbr::GeneratedClrTypeInfo(typeof(global::SyriTra.WordLevelEntity), global::SyriTra.WordLevelEntity.Parser, new[]{ "Id", "Name", "PlayerId", "LevelFlowId", "CanGroupSentence" }, null, null, null),
                  new pbr::GeneratedClrTypeInfo(typeof(global::SyriTra.WordLevelDB), global::SyriTra.WordLevelDB.Parser, new[]{ "List" }, null, null, null)
                }));
        }
    }
}

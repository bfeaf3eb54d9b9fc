/*
 * Writes a WaveResponse as a five-element MessagePack array and reads it back by position. Element
 * 0 is always nil, and elements 1 to 4 hold Result, Gold, GetGold and ItemId. GeneratedResolver
 * reaches this formatter through case 56.
 */
using System;
using MessagePack;
using ChatApp.Shared;

namespace MessagePack.Formatters.ChatApp.Shared
{
    public sealed class WaveResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::ChatApp.Shared.WaveResponse>
    {

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::ChatApp.Shared.WaveResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            var formatterResolver = options.Resolver;
            writer.WriteArrayHeader(5);
            // Placeholder for index 0, which Deserialize skips.
            writer.WriteNil();
            writer.Write(value.Result);
            writer.Write(value.Gold);
            writer.Write(value.GetGold);
            writer.Write(value.ItemId);
        }

        public global::ChatApp.Shared.WaveResponse Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            // A nil where the array should be throws instead of returning null.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // Raises the reader's depth and checks it against the configured maximum; the Depth--
            // at the end undoes this step.
            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __Result__ = default(System.Int32);
            var __Gold__ = default(System.Int64);
            var __GetGold__ = default(System.Int32);
            var __ItemId__ = default(System.Int32);

            // Array position is the key. For example, [nil, 1, 500, 20, 7] gives Result 1, Gold
            // 500, GetGold 20 and ItemId 7, while a shorter array such as [nil, 1] leaves Gold,
            // GetGold and ItemId at 0.
            for (int i = 0; i < length; i++)
            {
                var key = i;
                switch (key)
                {
                    case 1:
                        __Result__ = reader.ReadInt32();
                        break;
                    case 2:
                        __Gold__ = reader.ReadInt64();
                        break;
                    case 3:
                        __GetGold__ = reader.ReadInt32();
                        break;
                    case 4:
                        __ItemId__ = reader.ReadInt32();
                        break;
                    // Skips index 0 and any elements past index 4.
                    default:
                        reader.Skip();
                        break;
                }
            }

            var ____result = new global::ChatApp.Shared.WaveResponse();
            ____result.Result = __Result__;
            ____result.Gold = __Gold__;
            ____result.GetGold = __GetGold__;
            ____result.ItemId = __ItemId__;
            reader.Depth--;
            return ____result;
        }
    }

}

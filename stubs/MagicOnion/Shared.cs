// 替代 MagicOnion 的共享部分 (UnaryResult, IService, IStreamingHub, DynamicArgumentTuple ...) 与参数的 MessagePack 编码
using System;
using System.Buffers;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Grpc.Core;
using MessagePack;

namespace MagicOnion
{
    public interface IService<TSelf> { }

    public interface IStreamingHub<TSelf, TReceiver> { }

    [AttributeUsage(AttributeTargets.All)]
    public class IgnoreAttribute : Attribute { }

    public readonly struct UnaryResult<T>
    {
        readonly T value;
        readonly Task<T> task;
        public UnaryResult(T value) { this.value = value; task = null; }
        public UnaryResult(Task<T> task) { value = default; this.task = task; }
        public Task<T> ResponseAsync => task ?? Task.FromResult(value);
        public TaskAwaiter<T> GetAwaiter() => ResponseAsync.GetAwaiter();
    }

    public static class UnaryResult
    {
        public static UnaryResult<T> FromResult<T>(T value) => new UnaryResult<T>(value);
    }

    [MessagePackObject]
    public struct DynamicArgumentTuple<T1, T2>
    {
        [Key(0)] public T1 Item1; [Key(1)] public T2 Item2;
        public DynamicArgumentTuple(T1 item1, T2 item2) { Item1 = item1; Item2 = item2; }
    }

    [MessagePackObject]
    public struct DynamicArgumentTuple<T1, T2, T3>
    {
        [Key(0)] public T1 Item1; [Key(1)] public T2 Item2; [Key(2)] public T3 Item3;
        public DynamicArgumentTuple(T1 item1, T2 item2, T3 item3) { Item1 = item1; Item2 = item2; Item3 = item3; }
    }

    /// <summary>
    /// These tuples only go up to four items here, so methods with more than four parameters have
    /// no matching type. MagicOnion defines DynamicArgumentTuple for up to fifteen.
    /// </summary>
    [MessagePackObject]
    public struct DynamicArgumentTuple<T1, T2, T3, T4>
    {
        [Key(0)] public T1 Item1; [Key(1)] public T2 Item2; [Key(2)] public T3 Item3; [Key(3)] public T4 Item4;
        public DynamicArgumentTuple(T1 item1, T2 item2, T3 item3, T4 item4) { Item1 = item1; Item2 = item2; Item3 = item3; Item4 = item4; }
    }

    public static class MagicOnionMarshallers
    {
        public static readonly Marshaller<byte[]> ThroughMarshaller = Marshallers.Create<byte[]>(x => x, x => x);
    }

    // 参数的编码同生成的客户端: 无参数 Nil, 一个参数即其本身, 多个参数为数组 (DynamicArgumentTuple)
    static class ArgCodec
    {
        public static byte[] Pack(ParameterInfo[] ps, object[] args, MessagePackSerializerOptions options)
        {
            if (ps.Length == 0) return MessagePackSerializer.Serialize(Nil.Default, options);
            if (ps.Length == 1) return MessagePackSerializer.Serialize(ps[0].ParameterType, args[0], options);
            var buffer = new ArrayBufferWriter<byte>();
            var writer = new MessagePackWriter(buffer);
            writer.WriteArrayHeader(ps.Length);
            for (int i = 0; i < ps.Length; i++) MessagePackSerializer.Serialize(ps[i].ParameterType, ref writer, args[i], options);
            writer.Flush();
            return buffer.WrittenSpan.ToArray();
        }

        public static object[] Unpack(ParameterInfo[] ps, byte[] bytes, MessagePackSerializerOptions options)
        {
            if (ps.Length == 0) return Array.Empty<object>();
            if (ps.Length == 1) return new[] { MessagePackSerializer.Deserialize(ps[0].ParameterType, bytes, options) };
            var reader = new MessagePackReader(bytes);
            reader.ReadArrayHeader();
            var args = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++) args[i] = MessagePackSerializer.Deserialize(ps[i].ParameterType, ref reader, options);
            return args;
        }

        // 等待 Task / Task<T> / UnaryResult<T>, 按声明的返回类型编码其结果 (无结果为 Nil)
        public static async Task<byte[]> PackResult(Type returnType, object result, MessagePackSerializerOptions options)
        {
            var task = result as Task ?? (Task)returnType.GetProperty("ResponseAsync").GetValue(result);
            await task.ConfigureAwait(false);
            if (!returnType.IsGenericType) return MessagePackSerializer.Serialize(Nil.Default, options);
            var value = typeof(Task<>).MakeGenericType(returnType.GetGenericArguments()[0]).GetProperty("Result").GetValue(task);
            return MessagePackSerializer.Serialize(returnType.GetGenericArguments()[0], value, options);
        }

        public static async Task<T> Decode<T>(Task<byte[]> bytes, MessagePackSerializerOptions options)
            => MessagePackSerializer.Deserialize<T>(await bytes.ConfigureAwait(false), options);

        // 按 Task<T> / UnaryResult<T> 的返回类型把收到的字节解成结果
        public static object Result(Type returnType, Task<byte[]> bytes, MessagePackSerializerOptions options)
        {
            if (!returnType.IsGenericType) return bytes;
            var t = returnType.GetGenericArguments()[0];
            var task = typeof(ArgCodec).GetMethod(nameof(Decode)).MakeGenericMethod(t).Invoke(null, new object[] { bytes, options });
            return returnType.GetGenericTypeDefinition() == typeof(Task<>) ? task : Activator.CreateInstance(returnType, task);
        }
    }
}

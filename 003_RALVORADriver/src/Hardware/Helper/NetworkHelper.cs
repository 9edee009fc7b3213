using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using RALVORA.Common.i18n;

namespace RALVORA.Driver.Hardware.Helper
{
    /// <summary>
    /// Associates a structure field with its offset in the structure.
    /// </summary>
    internal class FieldOffsetInfo
    {
        /// <summary>
        /// Creates a new instance of the <see cref="FieldOffsetInfo"/> class.
        /// </summary>
        /// <param name="field">The field information.</param>
        /// <param name="offset">The field offset.</param>
        public FieldOffsetInfo(FieldInfo field, int offset)
        {
            // Offset is the byte position inside the marshalled struct, from Marshal.OffsetOf, not
            // the managed layout.
            Field = field;
            Offset = offset;
        }

        /// <summary>
        /// Gets or sets the field information.
        /// </summary>
        public FieldInfo Field { get; private set; }

        /// <summary>
        /// Gets or sets the offset of the field.
        /// </summary>
        public int Offset { get; private set; }
    }

    /// <summary>
    /// Represents a static helper class to tranform byte array to C# structures and C# structure to byte array.
    /// </summary>
    public static class NetworkHelper
    {
        /// <summary>
        /// Transforms a C# structure to a byte array. If you need a buffer, use the other overload which takes a byte array as a parameter
        /// </summary>
        /// <typeparam name="T">The type of the structure to transform.</typeparam>
        /// <param name="structure">The structure object.</param>
        /// <returns>Return the byte array.</returns>
        /// <exception cref="NotSupportedException">Unions are not supported.</exception>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "This method has to return a byte array")]
        public static byte[] StructureToByteArray<T>(ref T structure) where T : struct
        {
            // Marshal first, then reverse each field in the copied bytes, so the struct itself is
            // never modified.
            int size = Marshal.SizeOf(structure);
            byte[] encoded = new byte[size];
            IntPtr buffer = Marshal.AllocHGlobal(size);
            // The unmanaged block is freed right after copying; an exception in between would
            // leave it allocated.
            Marshal.StructureToPtr(structure, buffer, false);
            Marshal.Copy(buffer, encoded, 0, size);
            Marshal.FreeHGlobal(buffer);
            RespectEndianness(typeof(T), encoded, 0);

            return encoded;
        }

        /// <summary>
        /// Transforms a C# structure to a byte array. The destination byte array has to be the right size.
        /// </summary>
        /// <typeparam name="T">The type of the structure to transform.</typeparam>
        /// <param name="structure">The structure object.</param>
        /// <param name="destination">The destination byte array.</param>
        /// <param name="destinationIndex">The index in the destination byte array to write the structure to.</param>
        /// <exception cref="NotSupportedException">Unions are not supported.</exception>
        public static void StructureToByteArray<T>(ref T structure, byte[] destination, int destinationIndex = 0) where T : struct
        {
            // The destination must hold at least destinationIndex plus size bytes, else
            // Marshal.Copy throws.
            int size = Marshal.SizeOf(structure);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(structure, buffer, false);
            Marshal.Copy(buffer, destination, destinationIndex, size);
            Marshal.FreeHGlobal(buffer);
            // Only the bytes of this struct are reversed, starting at destinationIndex, leaving
            // any following payload untouched.
            RespectEndianness(typeof(T), destination, destinationIndex);
        }

        /// <summary>
        /// Transforms a byte array to a C# structure.
        /// </summary>
        /// <typeparam name="T">The structure type.</typeparam>
        /// <param name="byteArray">The byte array.</param>
        /// <returns>Returns the C# structure.</returns>
        /// <exception cref="NotSupportedException">Unions are not supported.</exception>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "This method has to return a T object")]
        public static T ByteArrayToStructure<T>(byte[] byteArray) where T : struct
        {
            // Byte order is swapped in place before marshalling, so the caller's array is changed
            // on return unless it was shorter than the struct.
            T result = new T();

            // If we allocate memory, we have to free is once used, we keep this instance for the return value
            int size = Marshal.SizeOf(result);
            IntPtr buffer = Marshal.AllocHGlobal(size);

            // A short array is padded with zeros to the struct size, so missing trailing fields
            // read as zero; padding happens before the swap, on a new array.
            if (byteArray.Length < size)
            {
                Array.Resize<byte>(ref byteArray, size);
            }

            RespectEndianness(typeof(T), byteArray);

            Marshal.Copy(byteArray, 0, buffer, size);
            result = (T)Marshal.PtrToStructure(buffer, result.GetType());
            Marshal.FreeHGlobal(buffer);
            return result;
        }

        /// <summary>
        /// Each array element is swapped separately; nested structs recurse and primitives are
        /// reversed over their own size, e.g. a uint[4] reverses four 4-byte runs.
        /// </summary>
        private static void HandleArray(byte[] data, int offSet, FieldOffsetInfo field)
        {
            MarshalAsAttribute marshalAs = field.Field.GetCustomAttributes(typeof(MarshalAsAttribute), false).FirstOrDefault() as MarshalAsAttribute;

            // Without a fixed SizeConst the number of elements in the buffer cannot be known, so
            // such arrays are refused.
            if (marshalAs == null || marshalAs.SizeConst == 0)
            {
                throw new NotSupportedException(i18n.ArrayFieldsMustBeDecoratedWithMarshalAsAttributeWithSizeConstSpecified);
            }

            int size = marshalAs.SizeConst;
            Type elementType = field.Field.FieldType.GetElementType();
            int elementTypeSize = Marshal.SizeOf(elementType);

            for (int i = 0; i < size; i++)
            {
                int position = field.Offset + offSet + (i * elementTypeSize);

                if (!elementType.IsPrimitive)
                {
                    RespectEndianness(elementType, data, position);
                }
                else
                {
                    Array.Reverse(data, position, Marshal.SizeOf(elementType));
                }
            }
        }

        /// <summary>
        /// Walks every public field and reverses its bytes in place; calling it twice restores the
        /// original order.
        /// </summary>
        private static void RespectEndianness(Type type, byte[] data, int offSet = 0)
        {
            // Special marshal handling for strings and MarshalAs attribute
            if (type.Equals(typeof(string)))
            {
                return;
            }

            IEnumerable<FieldOffsetInfo> fieldsOffsetsInfo = GetFieldOffsetInfo(type);

            foreach (var field in fieldsOffsetsInfo)
            {
                // Two fields at the same offset form a union; swapping both would undo each other,
                // so this layout is refused.
                if (fieldsOffsetsInfo.Count(x => x.Offset == field.Offset) > 1)
                {
                    throw new NotSupportedException(i18n.UnionsAreNotSupported);
                }

                RespectFieldEndianness(data, offSet, field);
            }
        }

        private static IEnumerable<FieldOffsetInfo> GetFieldOffsetInfo(Type type)
        {
            // Only public instance fields are listed, so non-public fields keep the host byte
            // order.
            return type.GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => new FieldOffsetInfo(f, Marshal.OffsetOf(type, f.Name).ToInt32())).ToList();
        }

        /// <summary>
        /// Arrays, nested structs, primitives and enums each get their own rule; enums are reversed
        /// by their underlying type size.
        /// </summary>
        private static void RespectFieldEndianness(byte[] data, int offSet, FieldOffsetInfo field)
        {
            if (field.Field.FieldType.IsArray)
            {
                HandleArray(data, offSet, field);
            }
            else if (!field.Field.FieldType.IsPrimitive && !field.Field.FieldType.IsEnum)
            {
                // Nested structs are handled recursively at their absolute position in the buffer.
                RespectEndianness(field.Field.FieldType, data, offSet + field.Offset);
            }
            else
            {
                if (field.Field.FieldType.IsPrimitive)
                {
                    Array.Reverse(data, offSet + field.Offset, Marshal.SizeOf(field.Field.FieldType));
                }
                else
                {
                    Array.Reverse(data, offSet + field.Offset, Marshal.SizeOf(Enum.GetUnderlyingType(field.Field.FieldType)));
                }
            }
        }
    }
}

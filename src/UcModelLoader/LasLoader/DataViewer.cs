using System;

namespace UcModelLoader.LasLoader {
	/// <summary>
	/// A little-endian view on length bytes of a buffer, starting at offset; the getters take
	/// offsets inside the view.
	/// </summary>
	public class DataViewer {
		readonly byte[] buffer;
		readonly int offset;
		readonly int length;

		public DataViewer(byte[] buffer, int offset, int length) {
			this.buffer = buffer;
			this.offset = offset;
			this.length = length;
		}

		int at(int pos, int size) {
			if (pos < 0 || pos + size > length) {
				throw new ArgumentOutOfRangeException("pos", "offset " + pos + " outside the view of " + length + " bytes");
			}
			return offset + pos;
		}

		public int GetInt32(int pos) {
			return BitConverter.ToInt32(buffer, at(pos, 4));
		}

		public ushort GetUInt16(int pos) {
			return BitConverter.ToUInt16(buffer, at(pos, 2));
		}

		public byte GetUInt8(int pos) {
			return buffer[at(pos, 1)];
		}
	}
}

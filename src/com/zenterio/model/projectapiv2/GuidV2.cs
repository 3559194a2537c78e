/*
 * Creates GUIDs that keep a random Guid's first eight bytes and fill the last eight with a
 * process-wide counter. The counter starts at the UTC tick count when the type is first used.
 */
using System;
using System.Threading;

namespace com.zenterio.model.projectapiv2 {
    public static class GuidV2 {
        
        public static Guid NewGuid() {
            byte[] bytes = Guid.NewGuid().ToByteArray();

            byte[] counterBytes = BitConverter.GetBytes(Counter.Increment());
            if (!BitConverter.IsLittleEndian) Array.Reverse(counterBytes);

            // Example: a counter of 0x0102030405060708 makes bytes 8 to 15 read 07 08 01 02 03 04
            // 05 06, that is, the low two bytes first, then the top six from the most significant
            // down.
            bytes[8] = counterBytes[1];
            bytes[9] = counterBytes[0];
            bytes[10] = counterBytes[7];
            bytes[11] = counterBytes[6];
            bytes[12] = counterBytes[5];
            bytes[13] = counterBytes[4];
            bytes[14] = counterBytes[3];
            bytes[15] = counterBytes[2];

            return new Guid(bytes);
        }

        static class Counter {
            static long _counter = DateTime.UtcNow.Ticks;

            public static long Increment() {
                long initialValue, startingValue = DateTime.UtcNow.Ticks;
                do {
                    initialValue = Interlocked.Increment(ref _counter);
                    // When the incremented value is below the clock reading taken on entry, the
                    // compare-exchange tries to move the counter to that reading. If it succeeds,
                    // the loop ends; if another thread changed the counter first, the increment
                    // repeats.
                    if (initialValue >= startingValue) return initialValue;
                } while (Interlocked.CompareExchange(ref _counter, startingValue, initialValue) != initialValue);
                return initialValue;
            }
        }
    }
}

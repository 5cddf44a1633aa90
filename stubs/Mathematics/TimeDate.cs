// Stand-in for the maker's math library: Solribex.Mathematics.Model.TimeDate, the coarse
// (whole-second) date and time counted from the Solribex epoch, 2000-01-01 00:00:00 UTC.

using Solribex.Mathematics.Model.Dimensions.Time;

namespace Solribex.Mathematics.Model.TimeDate
{
    public readonly record struct CoarseSolribexEpochDateTime
    {
        private static readonly DateTime Epoch = new(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private readonly uint secondsSinceEpoch;

        private CoarseSolribexEpochDateTime(uint secondsSinceEpoch) => this.secondsSinceEpoch = secondsSinceEpoch;

        public static CoarseSolribexEpochDateTime Now => FromDateTime(DateTime.UtcNow);

        /// <summary>Local and unspecified times are taken as local time; fractions of a second are dropped.</summary>
        public static CoarseSolribexEpochDateTime FromDateTime(DateTime dateTime)
        {
            var utc = dateTime.Kind == DateTimeKind.Utc ? dateTime : dateTime.ToUniversalTime();
            var seconds = Math.Floor((utc - Epoch).TotalSeconds);
            if (seconds < 0 || seconds > uint.MaxValue)
                throw new ArgumentOutOfRangeException(nameof(dateTime), dateTime, "Outside the range of the Solribex epoch.");
            return new CoarseSolribexEpochDateTime((uint)seconds);
        }

        public DateTime ToLocalDateTime() => Epoch.AddSeconds(secondsSinceEpoch).ToLocalTime();

        // Calendar parts, in local time.
        public Year Year => new(ToLocalDateTime().Year);
        public int Month => ToLocalDateTime().Month;
        public int Day => ToLocalDateTime().Day;
        public int Hour => ToLocalDateTime().Hour;
        public int Minute => ToLocalDateTime().Minute;

        /// <summary>Time elapsed from b to a.</summary>
        public static Second operator -(CoarseSolribexEpochDateTime a, CoarseSolribexEpochDateTime b) =>
            new((float)((long)a.secondsSinceEpoch - b.secondsSinceEpoch));

        public override string ToString() => ToLocalDateTime().ToString("yyyy-MM-dd HH:mm:ss");
    }

    public readonly record struct Year(int Value);
}

// Stand-in for the maker's math library: the physical dimensions of
// Solribex.Mathematics.Model.Dimensions (percent, time, length, speed, area, volume, acceleration).
// Each dimension is an immutable value in its unit; lengths and areas keep a double, the others a float.

namespace Solribex.Mathematics.Model.Dimensions
{
    public readonly record struct Percent(float Value)
    {
        public override string ToString() => $"{Value} %";
    }
}

namespace Solribex.Mathematics.Model.Dimensions.Time
{
    public readonly record struct Second(float Value)
    {
        public static Second operator +(Second a, Second b) => new(a.Value + b.Value);
        public static bool operator >(Second a, Second b) => a.Value > b.Value;
        public static bool operator <(Second a, Second b) => a.Value < b.Value;
    }

    public readonly record struct Minute(float Value);

    public readonly record struct Millisecond(float Value);
}

namespace Solribex.Mathematics.Model.Dimensions.Length
{
    public readonly record struct Metre(double Value);
}

namespace Solribex.Mathematics.Model.Dimensions.Speed
{
    public readonly record struct KilometrePerHour(float Value);
}

namespace Solribex.Mathematics.Model.Dimensions.Area
{
    public readonly record struct SquareMetre(double Value)
    {
        private const double SquareMetresPerHectare = 10_000d;

        public Hectare ToHectare() => new(Value / SquareMetresPerHectare);
    }

    public readonly record struct Hectare(double Value);
}

namespace Solribex.Mathematics.Model.Dimensions.Volume
{
    // Our files import this namespace without naming a type from it yet.
    public readonly record struct Litre(float Value);
}

namespace Solribex.Mathematics.Model.Dimensions.Acceleration
{
    // Our files import this namespace without naming a type from it yet.
    public readonly record struct MetrePerSecondSquared(float Value);
}

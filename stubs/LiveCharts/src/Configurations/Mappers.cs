// Stand-in for the LiveCharts chart library, which no registry here serves: it holds the data the
// program gives it and draws nothing.
using System;

namespace LiveCharts.Configurations
{
    /// <summary>
    /// Makes mappers.
    /// </summary>
    public static class Mappers
    {
        public static CartesianMapper<T> Xy<T>()
        {
            return new CartesianMapper<T>();
        }
    }

    /// <summary>
    /// Gives a value of type T its X (from the value and its index) and Y.
    /// </summary>
    public class CartesianMapper<T> : IPointMapper
    {
        private Func<T, int, double> x = (value, index) => index;
        private Func<T, double> y = value => 0;

        public CartesianMapper<T> X(Func<T, int, double> map)
        {
            x = map;
            return this;
        }

        public CartesianMapper<T> X(Func<T, double> map)
        {
            return X((value, index) => map(value));
        }

        public CartesianMapper<T> Y(Func<T, double> map)
        {
            y = map;
            return this;
        }

        ChartPoint IPointMapper.Map(object value, int index)
        {
            return new ChartPoint { X = x((T)value, index), Y = y((T)value) };
        }
    }

    internal interface IPointMapper
    {
        ChartPoint Map(object value, int index);
    }
}

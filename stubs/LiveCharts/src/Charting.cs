// Stand-in for the LiveCharts chart library, which no registry here serves: it holds the data the
// program gives it and draws nothing.
using System;
using System.Collections.Generic;
using LiveCharts.Configurations;
using LiveCharts.Defaults;

namespace LiveCharts
{
    /// <summary>
    /// The mappers that give values of a type their coordinates.
    /// </summary>
    public static class Charting
    {
        private static readonly Dictionary<Type, IPointMapper> Configurations = new Dictionary<Type, IPointMapper>();

        /// <summary>
        /// Registers config, a mapper from Mappers, for values of type T.
        /// </summary>
        public static void For<T>(object config, SeriesOrientation orientation = SeriesOrientation.All)
        {
            Configurations[typeof(T)] = (IPointMapper)config;
        }

        // A double or an ObservableValue is Y at X = index; other values go through their mapper.
        internal static ChartPoint Map(object value, int index)
        {
            if (value is double y)
            {
                return new ChartPoint { X = index, Y = y };
            }
            if (value is ObservableValue observable)
            {
                return new ChartPoint { X = index, Y = observable.Value };
            }
            return value != null && Configurations.TryGetValue(value.GetType(), out IPointMapper mapper) ? mapper.Map(value, index) : new ChartPoint { X = index };
        }
    }

    /// <summary>
    /// The axes a mapper applies to.
    /// </summary>
    public enum SeriesOrientation
    {
        All,
        Horizontal,
        Vertical
    }
}

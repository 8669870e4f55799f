/*
 * Disposable shape exposing a read-only Border style and Area format; neither property has a
 * setter.
 */
using System;
using ChartAreaFormats;
using ChartRegionBorders;

namespace ShapeInterfaces
{
	internal interface IShape : IDisposable
	{
		BorderStyle Border
		{
			get;
		}

		IDataPointFormat Area
		{
			get;
		}
	}
}

using System;

namespace Regions
{
    /// <summary>
    /// Disposable, so a holder should dispose the region once it has finished reading its border
    /// and area.
    /// </summary>
    internal interface IRegion : IDisposable
    {
        gOPjxLb31FEK4U03Hrf.BorderStyle Border { get; }
        Bp0ImUGlbDQC2W87aK7.IDataPointFormat Area { get; }
    }
}

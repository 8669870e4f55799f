using Fqmw8a5l2GcDkN5QdcT;
using Kvt7D05LfOiETBonIxH;

namespace App.Records.CellArea
{
    internal class CellAreaRecord : RecordBase
    {
        internal CellAreaRecord(Aspose.Cells.CellArea area)
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 161;
            aRHKwoGEL = new byte[16];
            RecordWriter2.gkT8AhiWT(area, aRHKwoGEL, 0);
        }
    }
}

// Named by using directives; its one type, CounterBase, is declared by the part that owns it.
namespace oP4BQe9TsB0l2rdDSoe
{
}

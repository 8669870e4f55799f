// Named by `using` lines only: the types that its users reach are declared elsewhere.
namespace DrawingRecordWriting
{
}

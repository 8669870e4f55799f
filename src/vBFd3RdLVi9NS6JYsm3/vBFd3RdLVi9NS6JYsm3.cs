// Named by using directives; it declares no types of its own.
namespace vBFd3RdLVi9NS6JYsm3
{
}

// Named by using directives only; no type of it is used.
namespace tj1eHWdk4SqeNv4d5Ok
{
}

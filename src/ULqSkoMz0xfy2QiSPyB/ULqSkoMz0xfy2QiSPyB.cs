namespace ULqSkoMz0xfy2QiSPyB
{
}

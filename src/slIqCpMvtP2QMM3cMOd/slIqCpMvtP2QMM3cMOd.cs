namespace slIqCpMvtP2QMM3cMOd
{
}

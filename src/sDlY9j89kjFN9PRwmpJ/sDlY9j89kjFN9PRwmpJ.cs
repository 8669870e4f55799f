namespace sDlY9j89kjFN9PRwmpJ
{
}

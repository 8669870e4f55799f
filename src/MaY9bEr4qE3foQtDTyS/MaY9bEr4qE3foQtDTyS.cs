namespace MaY9bEr4qE3foQtDTyS
{
}

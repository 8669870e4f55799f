namespace kXFCM8LojAE3vPXOif3
{
}

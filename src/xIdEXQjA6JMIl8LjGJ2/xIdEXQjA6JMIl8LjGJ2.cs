namespace xIdEXQjA6JMIl8LjGJ2
{
}

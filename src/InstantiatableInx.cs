// Namespace imported by PositionHandOnActivate and PrintOnClickEffect; they use nothing from it.
namespace InstantiatableInx
{
}

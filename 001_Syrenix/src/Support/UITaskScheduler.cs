/*
 * Declares an abstract TaskScheduler subclass that adds no members of its own.
 */
using System.Threading.Tasks;

namespace Syrenix.Support
{
    public abstract class UITaskScheduler : TaskScheduler
    {
    }
}

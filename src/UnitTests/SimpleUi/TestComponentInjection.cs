/*
 * Test components: a base MonoBehaviour, its subclass, and a holder whose field accepts either
 * type.
 */
using UnityEngine;

namespace UnitTests.SimpleUi
{
    public class InjectionTestMonoA : MonoBehaviour
    {

    }
    public class InjectionTestMonoSubclassOfA : InjectionTestMonoA
    {

    }

    public class InjectExampleMono : MonoBehaviour
    {
        public InjectionTestMonoA testMonoA;
    }
}

/*
 * An empty class with no fields or members; only its type exists.
 */
namespace PoeCn2En.Bean
{
    public class ExplicitModBean
    {
    }
}

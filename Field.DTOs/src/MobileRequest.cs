/*
 * Wraps a request payload of any type TDto under a RequestBody property.
 */
namespace Field.DTOs
{
    public class MobileRequest<TDto>
    {
        public TDto RequestBody { get; set; }
    }
}

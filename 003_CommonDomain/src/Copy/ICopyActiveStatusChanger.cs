/*
 * Lets a holder set the copy active flag; the separate reader interface declares the same flag as
 * read-only, with a change event.
 */
namespace Common.Domain.Copy {
  public interface ICopyActiveStatusChanger {
    bool IsActive { get; set; }
  }
}

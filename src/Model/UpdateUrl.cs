/*
 * Declares a model class holding a single public url string.
 */
namespace WelriBex.Model
{
      class UpdateUrl
    {
          public string url;
    }
}

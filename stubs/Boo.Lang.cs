// Stand-in for the Boo.Lang namespace, which the scripts import but take no type from.
namespace Boo.Lang {
}

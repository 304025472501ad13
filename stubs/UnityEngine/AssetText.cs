// Stands in for Unity's asset bundle and prefab serialization: the plain-text formats, read here.
//
// BUNDLE FILE (what AssetBundle.LoadFromFile / WWW.assetBundle read): a UTF-8 text file. A line
// "@asset <kind> <name> [args]" starts a section, which runs to the next "@asset" line. Lines before
// the first section are free comments. A name with spaces is written in double quotes. Kinds:
//   @asset prefab <name>          the body is a prefab (below)
//   @asset text <name>            a TextAsset: the body verbatim (.text; .bytes = its UTF-8 bytes),
//                                 e.g. "@asset text main.lua" (Lua code, files.txt, config ...)
//   @asset manifest <name>        an AssetBundleManifest (Unity names it "AssetBundleManifest"); body
//                                 lines "<bundle>: <dependency> <dependency> ..." (none after ':' = none)
//   @asset scene <name>           the bundle holds that scene (engine scenes are not written: loading
//                                 it gives an empty scene of that name); no body
//   @asset texture <name> [w h]   a blank Texture2D of w x h pixels (default 2 x 2); no body
//   @asset sprite <name> [w h]    a blank Sprite (on a blank texture of w x h); no body
//   @asset audio <name> [seconds] a blank AudioClip lasting that long (default 1); no body
//   @asset object <Type> <name>   a blank asset of any other engine type (Material, Font ...); no body
// An atlas (NGUI's) is a prefab holding the atlas component with its sprite list.
//
// PREFAB (the body of "@asset prefab", or a whole file Resources/<name> for Resources.Load): one
// GameObject tree, one item per line, nesting by indentation (spaces). Blank lines and lines starting
// with '#' are skipped. Three kinds of line:
//   <Name> [active=false] [layer=N] [tag=T]   a GameObject; the first is the root, a deeper one is a
//                                             child of the nearest shallower GameObject above it
//   + <Type>                                  a component of the GameObject above (Type: full or short
//                                             name, searched in every loaded assembly); "+ Transform"
//                                             sets the transform's members
//   <member> = <value>                        under a "+" line, deeper than it: a field (any access) or
//                                             settable property of that component
// Values, read as the member's type asks:
//   12  -3.5  true  false               numbers (also enums by number), bools
//   "text"  Word                        strings (quoted: \" \\ \n escapes) or an enum's name
//   (1, 2)  (1, 2, 3)  (1, 2, 3, 4)     Vector2/3/4, Color (r, g, b[, a]), Rect (x, y, w, h),
//                                       Quaternion (x, y, z, w) or (ex, ey, ez) Euler degrees
//   #RRGGBB  #RRGGBBAA                  Color / Color32
//   @   @Path/To/Child   @Child:Type    a reference inside the tree: path from the root ("@" alone is the
//                                       root), ":Type" takes that GameObject's component of that type
//                                       (a GameObject/Transform/Component member needs no ":Type")
//   $name                               an asset of the same bundle by name (a Resources prefab: the
//                                       Resources asset <name>); art not in the bundle (sprite,
//                                       texture, audio, material) is a blank placeholder of that name
//   [v, v, ...]                         an array or List<T>
//   {member = v, member = v}            a plain serializable class or struct
//   null
// Loading a prefab gives a template GameObject that stays out of every scene (no Awake/Start, not
// found by GameObject.Find); Object.Instantiate copies it into the active scene, keeping the
// "active" flags written here.
//
// Example (a bundle file "Hall/loadpanel.unity3d"):
//   @asset prefab LoadPanel
//   LoadPanel active=false layer=5
//     + Jalnetix.LoadProgress
//         progress = @Bar:UITexture
//         messagelbl = @Message:UILabel
//     Bar
//       + Transform
//           localPosition = (0, -200, 0)
//       + UITexture
//           mainTexture = $bar
//     Message
//       + UILabel
//           text = "Loading..."
//           color = #FFFFFFFF
//   @asset texture bar 512 16
//   @asset text readme.txt
//   any text, kept verbatim
// A manifest bundle "Hall/Hall":
//   @asset manifest AssetBundleManifest
//   hallscene.unity3d: public.unity3d
//   public.unity3d:
// A scene bundle "Hall/hallscene.unity3d":
//   @asset scene HallScene

namespace UnityEngine
{
}

using System;

namespace Dranetec.FRsdk.Eyes {
///<summary>
///Finder class for localizing eyes in portrait images.
///
///see also <see cref="Dranetec.FRsdk.Eyes.Location"></see>
///</summary>
///<remarks>
///Eyes::Finder is used to locate the eyes in portrait images. The setup
///of such a finder engine is done on the basis of a parameterization
///(which is provided by Modes::setup).
///From this parameterization, an appropriate engine setup is derived and
///provided by member function getReady(). These parameters are finder
///and verifier configurations, which, in their turn, are both obtained
///from a single master configuration that is provided as parameter to
///member function getReady(). The master configuration is supplied by
///the constructing parameter when the Finder is instantiated.
///The default constructor uses an empty default configuration for all its
///configuration needs and if not altered via loadConfiguration or
///Parameters will maintain that configuration.
///
///Though the engine flag is 'not ready' after having been constructed or
///loaded, it is able to compute its position if there are not too many
///wrongly detected candidates (i.e. eyes down the mouth or similar).
///
///To setup and apply a eyes finder engine you have to follow the these
///steps:
///
/// - Construct an empty finder. The only dependency you might want to
///   take care of at construction time are the internal configuration
///   settings. The default constructor will instantiate an all empty configuration.
/// - Load the eyes finder engine from a file if the efd() function call
///   returns a valid pointer. efd() stands for engine factory
///   data, a chunk of data generated via a call to the binary. Eyes::Finder::save(std::ostream &amp;)
/// - Call setupIfInvalid - This call will check
///    - whether the engine was loaded before and not altered externally (i.e. no new configuration load was processed)
///    - configuration hasn't changed since loading the engine.
///    The call will derive the new engine parameters and setup / train the engine if it was invalid
///    prior calling the function.
///
/// \code
/// Eyes::Finder ef(Configuration c);
/// 
/// EngineFactoryData *efd(Global::getGlobal().getConfigManager().findEngineFactoryData(ConfigManager::efdEyesFinder));
/// if (efd) ef.loadData(efd);
///
/// ef.setupIfInvalid(Configuration c);
/// \endcode
///
///</remarks>
///<seealso cref="Dranetec.FRsdk.Face.Finder"></seealso>
public partial class Finder {
  /// <summary>
  /// Native eyes finder owned by this wrapper.
  /// </summary>
  unsafe private global::FRsdk.Eyes.Finder *imp;
  /// <summary>
  /// Frees the native finder now; suppressing finalization stops a second release.
  /// </summary>
  public void Dispose() {
    System.GC.SuppressFinalize(this);
    Finalize();
  }
}/* end of class EyesFinder */
}

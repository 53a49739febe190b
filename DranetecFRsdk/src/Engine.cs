/*
 * Puts a native face library behind the SDK's classes: both finders, Analyzer, Test and both
 * Processors forward to the static Engine, which refuses colour images and calls the library on
 * grey pixels. Enrollment and identification both turn their samples into one template through
 * Engine.Enroll, reporting each image and each eye search to a Feedback. A template is a FIR, a
 * float vector that FIR.serialize writes and FIRBuilder.build reads back, checked against the
 * library's feature count. Identification scores a probe against every Population member, and
 * Compliance judges a portrait from the measures that Analyzer returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Dranetec.FRsdk
{
    /// <summary>
    /// The engine's functions (libfrsdk.so beside this assembly) over the grey pixels of an Image.
    /// </summary>
    internal static class Engine
    {
        private const string LIBRARY = "frsdk";

        /// <summary>
        /// What the engine measures of a portrait, in pixels, degrees and grey levels.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct Measures
        {
            /// <summary>
            /// The library fills these fields in this order, so their order and float type must
            /// stay as they are; faces is a count held as a float.
            /// </summary>
            public float width, height, eyeDistance, centerX, centerY, roll, brightness, contrast, sharpness,
                lightBalance, hotSpots, background, eyeDarkness, mouthDarkness, faces;
        }

        [DllImport(LIBRARY)] private static extern int frsdk_features();
        [DllImport(LIBRARY)] private static extern int frsdk_find_faces(IntPtr pixels, uint width, uint height, [Out] Face.Location[] faces, int max);
        [DllImport(LIBRARY)] private static extern int frsdk_find_eyes(IntPtr pixels, uint width, uint height, ref Face.Location face, out Eyes.Location eyes);
        [DllImport(LIBRARY)] private static extern void frsdk_analyze(IntPtr pixels, uint width, uint height, ref Eyes.Location eyes, out Measures portrait);
        [DllImport(LIBRARY)] private static extern int frsdk_template(IntPtr pixels, uint width, uint height, ref Eyes.Location eyes, [Out] float[] cells);
        [DllImport(LIBRARY)] private static extern float correlate(float[] first, float[] second);

        /// <summary>
        /// Read once, when Engine is first used; if the library can't be loaded then, that use and
        /// every later one fail with TypeInitializationException. Template lengths in Enroll and
        /// FIRBuilder.build rest on this value.
        /// </summary>
        public static readonly int Features = frsdk_features();

        /// <summary>
        /// Every call into the library takes its pixels from here, so a colour image is refused
        /// with NotSupportedException before the library sees it.
        /// </summary>
        private static IntPtr grey(Image image)
        {
            if (image.isColor())
            {
                throw new NotSupportedException("The engine reads grey images.");
            }
            return image.grayScaleRepresentation();
        }

        public static Face.Location[] FindFaces(Image image)
        {
            // Room for a single location, so at most one face is ever returned; Take keeps as many
            // as the library reports, and a count of zero or below gives an empty array.
            var faces = new Face.Location[1];
            return faces.Take(frsdk_find_faces(grey(image), image.width(), image.height(), faces, faces.Length)).ToArray();
        }

        public static Eyes.Location[] FindEyes(Image image, Face.Location face)
        {
            Eyes.Location eyes;
            // A nonzero return means the eyes were found, giving a one-element array; otherwise
            // the array is empty, in the same form as FindFaces.
            return frsdk_find_eyes(grey(image), image.width(), image.height(), ref face, out eyes) != 0 ? new[] { eyes } : new Eyes.Location[0];
        }

        public static Measures Analyze(AnnotatedImage portrait)
        {
            Measures measures;
            frsdk_analyze(grey(portrait.image), portrait.image.width(), portrait.image.height(), ref portrait.annotation, out measures);
            return measures;
        }

        /// <summary>
        /// The template of the samples, the mean of their eye crops made of unit length; null when
        /// no sample gives one. A sample without eyes is searched for them.
        /// </summary>
        public static FIR Enroll(Sample[] samples, Action<Image> processingImage, Action<Eyes.Location> eyesFound, Action eyesNotFound)
        {
            // Stays null until some sample yields a template, which is how the end tells that none
            // did.
            float[] sum = null;
            foreach (var sample in samples)
            {
                processingImage(sample.image);
                // An annotated sample's own eye location is used as given; otherwise the one face
                // found, if any, is searched, giving zero or one location.
                var eyes = sample.annotated ? new[] { sample.annotation } : FindFaces(sample.image).SelectMany(face => FindEyes(sample.image, face)).ToArray();
                if (eyes.Length == 0)
                {
                    eyesNotFound();
                    continue;
                }
                // Reported before the template is made, so a sample can count as found and still
                // add nothing when frsdk_template returns zero.
                eyesFound(eyes[0]);
                var cells = new float[Features];
                if (frsdk_template(grey(sample.image), sample.image.width(), sample.image.height(), ref eyes[0], cells) != 0)
                {
                    // The first template becomes the running sum; later ones are added cell by
                    // cell, all being Features long.
                    sum = sum == null ? cells : sum.Zip(cells, (total, cell) => total + cell).ToArray();
                }
            }
            if (sum == null)
            {
                return null;
            }
            // Scales the sum to unit length: cells summing to [3, 4] have length 5 and give [0.6,
            // 0.8]. The mean points the same way as the sum, so dividing by the count first would
            // not change the result.
            var length = Math.Sqrt(sum.Sum(cell => (double)cell * cell));
            return new FIR(sum.Select(cell => (float)(cell / length)).ToArray());
        }

        public static Score Compare(FIR first, FIR second)
        {
            return new Score { value = correlate(first.features, second.features) };
        }
    }

    public partial class Configuration
    {
        private readonly List<ProtectedItem> _items = new List<ProtectedItem>();

        /// <summary>
        /// Reads the engine's configuration file: a "key = value" entry a line, # starts a comment.
        /// </summary>
        public Configuration(string path)
        {
            // Lines whose first non-blank character is # are skipped, as are lines without '='.
            // Only the first '=' splits, so "  a = b=c " gives key "a" and value "b=c"; a # after
            // the value stays part of it, and a repeated key is kept as another entry, in file
            // order.
            foreach (var line in File.ReadAllLines(path).Where(l => !l.TrimStart().StartsWith("#") && l.Contains("=")))
            {
                var equals = line.IndexOf('=');
                _items.Add(new ProtectedItem { key = line.Substring(0, equals).Trim(), value = line.Substring(equals + 1).Trim() });
            }
        }

        /// <summary>
        /// The file's entries, the licence's among them.
        /// </summary>
        public IEnumerable<ProtectedItem> protectedItems()
        {
            return _items;
        }
    }

    public partial class FIR
    {
        internal const int MAGIC = 0x38524644; // "DFR8"
        internal readonly float[] features;

        internal FIR(float[] features_)
        {
            features = features_;
        }

        /// <summary>
        /// Writes the record: "DFR8", the number of features, then the features.
        /// </summary>
        public void serialize(Stream stream)
        {
            // Integers and floats are written little-endian, giving 8 + 4 × n bytes for n
            // features, the size FIRBuilder.build demands. The writer is flushed but not disposed,
            // so the caller's stream stays open.
            var writer = new BinaryWriter(stream);
            writer.Write(MAGIC);
            writer.Write(features.Length);
            Array.ForEach(features, writer.Write);
            writer.Flush();
        }
    }

    public partial class FIRBuilder
    {
        public FIRBuilder(Configuration cfg)
        {
        }

        /// <summary>
        /// Reads a record that FIR.serialize wrote; null when the stream holds none of this engine.
        /// </summary>
        public FIR build(Stream stream)
        {
            var reader = new BinaryReader(stream);
            // The stream must support Length and Position. Exactly 8 + 4 × Features bytes must
            // remain, e.g. 1032 for 256 features, so trailing bytes or another feature count give
            // null. The checks stop at the first failure, so a rejected header moves the stream by
            // at most eight bytes.
            if (stream.Length - stream.Position != 8 + 4 * Engine.Features || reader.ReadInt32() != FIR.MAGIC || reader.ReadInt32() != Engine.Features)
            {
                return null;
            }
            return new FIR(Enumerable.Range(0, Engine.Features).Select(i => reader.ReadSingle()).ToArray());
        }
    }

    public partial class FacialMatchingEngine
    {
        public FacialMatchingEngine(Configuration cfg)
        {
        }

        /// <summary>
        /// How alike the two faces are, from 0 to 1.
        /// </summary>
        public Score compare(FIR first, FIR second)
        {
            return Engine.Compare(first, second);
        }
    }

    public partial class Population
    {
        internal readonly List<KeyValuePair<string, FIR>> members = new List<KeyValuePair<string, FIR>>();

        public Population(Configuration cfg)
        {
        }

        public void append(FIR fir, string name)
        {
            // Names need not be unique; members keep the order of appending, and identification
            // keeps that order among equal scores.
            members.Add(new KeyValuePair<string, FIR>(name, fir));
        }
    }

    namespace Enrollment
    {
        public partial class Processor
        {
            public Processor(Configuration cfg)
            {
            }

            /// <summary>
            /// Makes one template of the samples and hands it to success, or reports failure.
            /// </summary>
            public void process(Sample[] samples, Feedback feedback)
            {
                // When Enroll returns, exactly one of success or failure is reported between start
                // and end.
                feedback.start();
                var fir = Engine.Enroll(samples, feedback.processingImage, feedback.eyesFound, feedback.eyesNotFound);
                if (fir != null)
                {
                    feedback.success(fir);
                }
                else
                {
                    feedback.failure();
                }
                feedback.end();
            }
        }
    }

    namespace Identification
    {
        public partial class Processor
        {
            private readonly Population _population;

            public Processor(Configuration cfg, Population population)
            {
                _population = population;
            }

            /// <summary>
            /// Reports the members that score at least minimum against the samples' template, best
            /// first, at most maxMatches of them.
            /// </summary>
            public void process(Sample[] samples, Score minimum, Feedback feedback, uint maxMatches)
            {
                feedback.start();
                var probe = Engine.Enroll(samples, feedback.processingImage, feedback.eyesFound, feedback.eyesNotFound);
                // A member counts when its score reaches minimum; the sort is stable, so ties keep
                // population order. With scores 0.9, 0.4 and 0.7, minimum 0.5 and maxMatches 1,
                // only the 0.9 member is reported; a probe that couldn't be made gives no matches.
                feedback.matches(probe == null ? new Match[0] : _population.members
                    .Select(member => new Match { name = member.Key, score = Engine.Compare(probe, member.Value) })
                    .Where(match => match.score.value >= minimum.value)
                    .OrderByDescending(match => match.score.value)
                    .Take((int)maxMatches).ToArray());
                feedback.end();
            }
        }
    }

    namespace Face
    {
        public partial class Finder
        {
            public Finder(Configuration cfg)
            {
            }

            public IEnumerable<Location> find(Image img)
            {
                return Engine.FindFaces(img);
            }
        }
    }

    namespace Eyes
    {
        public partial class Finder
        {
            public Finder(Configuration cfg)
            {
            }

            public Location[] find(Image img, Face.Location face)
            {
                return Engine.FindEyes(img, face);
            }
        }
    }

    namespace Portrait
    {
        public partial class Analyzer
        {
            public Analyzer(Configuration cfg)
            {
            }

            public Characteristics analyze(AnnotatedImage portrait)
            {
                return new Characteristics(Engine.Analyze(portrait));
            }
        }

        public partial class Characteristics
        {
            internal readonly Engine.Measures measures;

            internal Characteristics(Engine.Measures measures_)
            {
                measures = measures_;
            }
        }
    }

    namespace ISO_19794_5.FullFrontal
    {
        public partial class Test
        {
            public Test(Configuration cfg)
            {
            }

            public Compliance assess(Portrait.Characteristics characteristics)
            {
                return new Compliance(characteristics.measures);
            }
        }

        /// <summary>
        /// The full frontal checks on the measures of a portrait. The head is taken as 3.5 eye
        /// distances long and 2.6 wide; level eyes stand for a frontal gaze, which isn't measured.
        /// </summary>
        public partial class Compliance
        {
            private readonly Engine.Measures m;

            internal Compliance(Engine.Measures measures)
            {
                m = measures;
            }

            /// <summary>
            /// With eyeDistance 60 and height 400, head length is 210 / 400 = 0.525: lengthOfHead
            /// passes (0.5 to 0.9) but lengthOfHeadBestPractice (0.7 to 0.8) fails.
            /// </summary>
            private float headLength { get { return 3.5f * m.eyeDistance / m.height; } }
            /// <summary>
            /// With the same 60 and width 300, head width is 156 / 300 = 0.52, inside both 0.4 to
            /// 0.8 and 0.5 to 0.75.
            /// </summary>
            private float headWidth { get { return 2.6f * m.eyeDistance / m.width; } }

            public bool goodExposure() { return m.brightness >= 50 && m.brightness <= 210; }
            public bool goodGrayScaleProfile() { return m.contrast >= 20; }
            /// <summary>
            /// For height 400, centerY must lie between 80 and 240.
            /// </summary>
            public bool goodVerticalFacePosition() { return m.centerY >= 0.2f * m.height && m.centerY <= 0.6f * m.height; }
            /// <summary>
            /// For width 300, centerX must lie between 120 and 180.
            /// </summary>
            public bool horizontallyCenteredFace() { return Math.Abs(m.centerX - m.width / 2) <= 0.1f * m.width; }
            /// <summary>
            /// The roll limit tightens from 10 degrees here to 5 for the gaze and 3 for the frontal
            /// best practice.
            /// </summary>
            public bool isFrontal() { return Math.Abs(m.roll) <= 10; }
            public bool isLightingUniform() { return m.lightBalance <= 25; }
            public bool isSharp() { return m.sharpness >= 4; }
            public bool lengthOfHead() { return headLength >= 0.5f && headLength <= 0.9f; }
            public bool noHotSpots() { return m.hotSpots <= 0.01f; }
            public bool noTintedGlasses() { return m.eyeDarkness >= 30; }
            public bool onlyOneFaceVisible() { return m.faces == 1; }
            public bool resolution() { return m.eyeDistance >= 30; }
            public bool widthOfHead() { return headWidth >= 0.4f && headWidth <= 0.8f; }
            public bool eyesGazeFrontalBestPractice() { return Math.Abs(m.roll) <= 5; }
            public bool eyesOpenBestPractice() { return m.eyeDarkness >= 60; }
            /// <summary>
            /// A 300 by 400 portrait has a ratio of 0.75, inside 0.74 to 0.8.
            /// </summary>
            public bool imageWidthToHeightBestPractice() { return m.width / m.height >= 0.74f && m.width / m.height <= 0.8f; }
            public bool isBackgroundUniformBestPractice() { return m.background <= 15; }
            public bool isFrontalBestPractice() { return Math.Abs(m.roll) <= 3; }
            public bool lengthOfHeadBestPractice() { return headLength >= 0.7f && headLength <= 0.8f; }
            public bool mouthClosedBestPractice() { return m.mouthDarkness <= 40; }
            public bool resolutionBestPractice() { return m.eyeDistance >= 60; }
            public bool widthOfHeadBestPractice() { return headWidth >= 0.5f && headWidth <= 0.75f; }
        }
    }
}

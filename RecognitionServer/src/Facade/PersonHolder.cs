/*
 * Collects one person's protocol record and the images attached to it. The record is either built
 * live from an image source or wrapped around an existing ProtocolData. In the live case, each
 * incoming image is converted to bytes and appended to Person as an ImageData detail, and
 * OnImagesUpdated is then raised. InputComplete detaches from the source. ToString renders the
 * name, info, timestamp and extra text for display.
 */
using DRAREREX.Misc;
using Drarerex.FaceRecognition.Common.Facade;
using Recognition.Process.Interface;
using System;
using System.Drawing;

namespace RecognitionServer.Facade
{
    public class PersonHolder : IGuidable
    {
        public interface IImageInput
        {
            event ContainingEventHandler<Image> OnImageInput;
        }

        public ProtocolData Person;
        private IImageInput _input;
        public event EventHandler OnImagesUpdated;
        public string AddInfo = string.Empty;

        public PersonHolder(IImageInput input)
        {            
            _input = input;
            _input.OnImageInput += onImage;
            Person = new ProtocolData
                         {
                             Timestamp = DateTime.UtcNow
                         };
        }

        /// <summary>
        /// There is no image source here, so nothing raises OnImagesUpdated and InputComplete does
        /// nothing.
        /// </summary>
        public PersonHolder(ProtocolData person)
        {
            Person = person;
        }

        /// <summary>
        /// Adds the image without raising OnImagesUpdated; only images that arrive from the source
        /// raise it. The detail gets a sequential id because it is created without one.
        /// </summary>
        public void AddImage(Image image)
        {
            if (image != null)
            {
                RecognitionServer.Helpers.StructHelper.AddDetail(Person, new ImageData
                {
                    Image = ImageHelper.GetBytes(image)
                });
            }
        }

        public Guid Id
        {
            get { return Person.Id; }
        }

        public override string ToString()
        {
            string info = string.Empty;

            PersonDetails detail = RecognitionServer.Helpers.StructHelper.GetFirstDetail<PersonDetails>(Person);
            if (detail != null)
            {
                info = detail.Name + Environment.NewLine + detail.Info + Environment.NewLine;
            }

            return info + Person.Timestamp + Environment.NewLine + AddInfo;
        }

        public void InputComplete()
        {
            if (_input != null)
            {
                _input.OnImageInput -= onImage;
            }
        }

        private void onImage(object sender, ContainingEventArgs<Image> e)
        {
            addImage(e.Data);
        }

        private void addImage(Image image)
        {
            if (image != null)
            {
                AddImage(image);
                CSU.Call(this, OnImagesUpdated);
            }
        }
    }
}

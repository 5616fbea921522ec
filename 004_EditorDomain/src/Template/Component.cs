/*
 * Holds the editable content of two template components as plain mutable data objects with no
 * behaviour: one with three picture slots, the other with a single picture and nine text values.
 * Each property is a get/set pair over its own private backing field, with no validation, trimming
 * or conversion, so whatever a caller assigns, null and empty strings included, is read back
 * unchanged. The two types share no state and do not refer to each other. Every accessor and both
 * constructors carry NoInlining, which stops the JIT from inlining them, so each read or write
 * stays a real method call.
 */
using System.Runtime.CompilerServices;

namespace Editor.Domain.Template
{
    /// <summary>
    /// Three picture slots, each made of an image URL string and a long image id, alongside six
    /// text values and three link values; nothing ties these together, so keeping a slot's URL, id,
    /// texts and link in step is left entirely to callers.
    /// </summary>
    public class Component_ThreePictures
    {
        /// <summary>
        /// Backing fields are declared in runs of two texts and one link (text 1, text 4, link 1,
        /// then text 2, text 5, link 2, and so on); declaration order has no effect on behaviour,
        /// and each property reads and writes only the field with its matching name.
        /// </summary>
        private string _c_text_text_1;

        private string _c_text_text_4;

        private string _c_click_url_link_1;

        private string _c_text_text_2;

        private string _c_text_text_5;

        private string _c_click_url_link_2;

        private string _c_text_text_3;

        private string _c_text_text_6;

        private string _c_click_url_link_3;

        /// <summary>
        /// Image URLs start as null, so a slot that was never filled reads back as null, not an
        /// empty string.
        /// </summary>
        private string _c_image_url_picture_1;

        /// <summary>
        /// Unlike the string fields, an unset id reads as 0, and the class cannot tell that apart
        /// from an id deliberately set to 0.
        /// </summary>
        private long _c_image_id_picture_1;

        private string _c_image_url_picture_2;

        private long _c_image_id_picture_2;

        private string _c_image_url_picture_3;

        private long _c_image_id_picture_3;

        public string c_text_text_1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_text_text_1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_text_text_1 = value;
            }
        }

        /// <summary>
        /// Setter stores the reference as given; assigning null clears the value without any error.
        /// </summary>
        public string c_text_text_4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_text_text_4;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_text_text_4 = value;
            }
        }

        public string c_click_url_link_1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_click_url_link_1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_click_url_link_1 = value;
            }
        }

        public string c_text_text_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_text_text_2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_text_text_2 = value;
            }
        }

        public string c_text_text_5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_text_text_5;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_text_text_5 = value;
            }
        }

        public string c_click_url_link_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_click_url_link_2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_click_url_link_2 = value;
            }
        }

        public string c_text_text_3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_text_text_3;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_text_text_3 = value;
            }
        }

        public string c_text_text_6
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_text_text_6;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_text_text_6 = value;
            }
        }

        public string c_click_url_link_3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_click_url_link_3;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_click_url_link_3 = value;
            }
        }

        /// <summary>
        /// Setting a picture URL does not touch the matching id field, so a URL and id can
        /// disagree, for example a new URL left beside the previous picture's id.
        /// </summary>
        public string c_image_url_picture_1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_image_url_picture_1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_image_url_picture_1 = value;
            }
        }

        /// <summary>
        /// Accepts any long, including 0 and negative numbers, because nothing is checked before
        /// the value is stored.
        /// </summary>
        public long c_image_id_picture_1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_image_id_picture_1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_image_id_picture_1 = value;
            }
        }

        public string c_image_url_picture_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_image_url_picture_2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_image_url_picture_2 = value;
            }
        }

        public long c_image_id_picture_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_image_id_picture_2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_image_id_picture_2 = value;
            }
        }

        /// <summary>
        /// Third slot follows the same URL and id pattern as the first two, reading null until it
        /// is assigned.
        /// </summary>
        public string c_image_url_picture_3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_image_url_picture_3;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_image_url_picture_3 = value;
            }
        }

        /// <summary>
        /// Read and written as a long, the same as the first two ids; only the single id in
        /// Component_CommodityCard uses a string instead.
        /// </summary>
        public long c_image_id_picture_3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_image_id_picture_3;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_image_id_picture_3 = value;
            }
        }

        /// <summary>
        /// Empty body, so a new instance keeps every field at its default: nine null strings and
        /// three zero ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Component_ThreePictures()
        {

        }
    }


    /// <summary>
    /// A single picture with one link and nine text values, all stored as strings, including the
    /// image id.
    /// </summary>
    public class Component_CommodityCard
    {
        /// <summary>
        /// Nine text fields are numbered 1 to 9 in declaration order, and each has a public
        /// property of the same name.
        /// </summary>
        private string _c_text_text_1;

        private string _c_text_text_2;

        private string _c_text_text_3;

        private string _c_text_text_4;

        private string _c_text_text_5;

        private string _c_text_text_6;

        private string _c_text_text_7;

        private string _c_text_text_8;

        private string _c_text_text_9;

        /// <summary>
        /// Holds one link only, unlike the three links in Component_ThreePictures.
        /// </summary>
        private string _c_click_url_link_1;

        private string _c_image_url_picture_1;

        /// <summary>
        /// The id is a string here but a long in Component_ThreePictures, so copying between the
        /// two needs a conversion: "42" parses to 42L, while long.Parse on null or "abc" throws.
        /// </summary>
        private string _c_image_id_picture_1;

        public string c_text_text_1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_text_text_1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_text_text_1 = value;
            }
        }

        public string c_text_text_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_text_text_2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_text_text_2 = value;
            }
        }

        public string c_text_text_3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_text_text_3;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_text_text_3 = value;
            }
        }

        public string c_text_text_4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_text_text_4;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_text_text_4 = value;
            }
        }

        public string c_text_text_5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_text_text_5;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_text_text_5 = value;
            }
        }

        public string c_text_text_6
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_text_text_6;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_text_text_6 = value;
            }
        }

        public string c_text_text_7
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_text_text_7;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_text_text_7 = value;
            }
        }

        public string c_text_text_8
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_text_text_8;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_text_text_8 = value;
            }
        }

        /// <summary>
        /// Last text value; writing it does not affect the other eight.
        /// </summary>
        public string c_text_text_9
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_text_text_9;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_text_text_9 = value;
            }
        }

        public string c_click_url_link_1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_click_url_link_1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_click_url_link_1 = value;
            }
        }

        /// <summary>
        /// Image URL, null until assigned, and never checked against the id below.
        /// </summary>
        public string c_image_url_picture_1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_image_url_picture_1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_image_url_picture_1 = value;
            }
        }

        /// <summary>
        /// Because this id is a string, an unset value reads as null, not 0, and callers comparing
        /// ids across both component types must handle that case.
        /// </summary>
        public string c_image_id_picture_1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _c_image_id_picture_1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _c_image_id_picture_1 = value;
            }
        }

        /// <summary>
        /// Empty body, so all twelve fields start as null; there is no constructor that takes
        /// values, so callers fill the card through the setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Component_CommodityCard()
        {

        }
    }
}

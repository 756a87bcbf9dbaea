/*
 * Provides the fixed list of seven theme thumbnails shown on the options page.
 */
using System.Collections.Generic;

namespace WinAddress5
{
    class TemaList
    {
        public int Id { get; set; }
        public string Image { get; set; }

        /// <summary>
        /// Id equals list position. The options page selects by using the saved theme number as an
        /// index and saves back the chosen Id, so the two must stay aligned.
        /// </summary>
        public static List<TemaList> Tema()
        {
            return new List<TemaList>()
            {
                new TemaList { Id=0,Image="Images/tema0.png" },
                new TemaList { Id=1,Image="Images/tema1.png" },
                new TemaList { Id=2,Image="Images/tema2.png" },
                new TemaList { Id=3,Image="Images/tema3.png" },
                new TemaList { Id=4,Image="Images/tema4.png" },
                new TemaList { Id=5,Image="Images/tema5.png" },
                new TemaList { Id=6,Image="Images/tema6.png" }
            };
        }
    }
}

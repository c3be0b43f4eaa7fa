/*
 * Pairs an image id with its file path string.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    //图片对象
    public class ImageVo
    {
        public String Id { get; set; }
        public String FilePath { get; set; }
    }
}

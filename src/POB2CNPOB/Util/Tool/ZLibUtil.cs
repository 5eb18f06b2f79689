/*
 * Compresses and decompresses byte arrays in zlib format through zlib.ZOutputStream, plus a test
 * routine that decompresses an embedded sample. Both directions take the same path. The Bytes
 * method wraps its input in a MemoryStream, and the Stream method pushes it through CopyStream
 * into a ZOutputStream over a fresh MemoryStream and calls finish. The Bytes method then rewinds
 * that result and reads it into a new array. Only the ZOutputStream constructor differs between
 * the two directions, and no state is shared between calls.
 */
using System;
using System.Web;

namespace POB2CNPOB.Util.Tool
{
    class ZLibUtil
    {
        /// <summary>
        /// Decodes an embedded URL-safe Base64 sample, prints the raw bytes as text, decompresses
        /// them, prints the result and writes it to a file.
        /// </summary>
        public static void test()
        {
            string s指南针 = "eNq9XFtz2ziyfh79CpSr5rxkbRMAb8hJdku-O2PHjmUnk7ykQAK0GFOkwottZWv_-2mAokVKpEQ73jMPGZnsBhp9_RqA9O5fj5MI3cs0C5P4_RbeMbaQjP1EhPHt-62b66Ntd-tf_xy8u-T5-CLYK8JIvfnn4I93-jOK5L2MgM8AvpyntzL_XI1Fv8Mzj8cizD8m6YQD2cckltWz5l_nMvXDSGZZ9diPeJZ95BP5futaTqYRT7cQz3wZi_3Fm9P4ZxFmYZ7AywkP41Hi38n8OE2K6fstawvdh_LhPBFqjKvDw2qu_bSQlTCwkj_eXUZ8JtNRznOUwT_vt4agEH4rT8IcxuBRAQNgapkY77gEmwaleGt3LecBn8C_z2UeTaUUT0xkx3ZsRqih_31dJlhZk4-CcF3El6k8DALp5-G93E9Bf2Me-4vF2caORawu5hYG19wxsUNM6qzlOi-iPJxGoUwXU-1gZ82SluZRTtlBfJ3kPDq4HD3RWiCQQ3ew5Ti2Ydvr-ZKFW3TO8CXMx5dJmCXxC6Y55zHfT7LFNI7Zaf58oR7Guqiu5M9-hAfysea1zprxGpTd9j-NF6swqbVmwDolwZ3eeBYGNROviQr_rSI9jf3FqO66QW_iVGYyva9FBe5HfwnJS9akX-N4ivFK3sp4swcp0jMp_fExZLYrnsvNLMpvFka22FrtKOK6dtaO2qIcy3D7cSyrxyI7zMGuadkOsZy1QdBUFbV32Drqdm1hBpm3i-0wluntbDQOZbRYmY0te63q6lx1FWLX6TNRc1U23umers7WsTzXtNes756ralyL1O4MWi6tZOjnGDKSEhiEXM685BVZLtPkhyo-0TP5hukkKRY5Dzvd5UavvKTvly8ux7Ms9KEU6Dp_JUUBAtbU3F15nyrpeXIvJxAWug4DSKmVcNa5pr0IEM6SBsi6ZUVRGwvu9LdhnnP_7iARt8uKNtbO8iyOozAFnWVhVi8NnVAgUQHTIMa0O2fejvMYEOoSR7c9QOYkWx7f6CH6BSC9fT7dvNrFAnqzLC2j_1SLxfTmuUwegHKssHu20Fcf6nP-uJnhKJXxr9ny-EYv8l4THMaiSJXf9Z5jmWN1mne7urtRn04n0yTN9cN9HvmZHvI0nhY5inUPMgkz_7tXBIFqNLZgilS3TodHR4f716efD-dS1FmyuzCKvsfFxFPYtvy_6ldKypHUuQT5SRTxaSbF-604jLZQCB9GinMEOdTPe1ADJJ43IptpFajtMb9uGjbTKfzeT8B5zui59OvZVCpLZj0Y9qJ-spYovQfh6W0c5r10KX0-60H3VNB70J6Dm5W1o8_aIY2noVfksg-xRtQ9JFDgcjNZA1H1kLSs0j3GnSOZzZTzbN7DTjo4rvmd7GuBAxlIcNdsniWqjPBOO2eGhAw4dK3HcvKp4FGYz-bsi-dn5X6JfppBYoFH2d4MWsT3W3lazPcj9Gh6Q2OooYL-W8-lWhIkY-5FSjTNgbIoUf2m5FMQnGwt8ykWNeof72Cup_2aapTjKPF4hKuxbuXkVC1V5lzwnO-e5iDfrhJyd1RMp6XA-xzKS1xXXmMw8n4r4FEGo_2slGCAlEoWNfZ8nM5BntalcqUCZpBNgBY9jGWMSnpUM9lvL0vJBZ9OJxOQiis1R89aTxtjyxoqMqTpVkWnLxddAYxRrGr9M8ReZmpTO5AgTVMGRznh73oo7uehxPgdFwUUn0oO8asKkQLqI8iHdwocPN9TN43VZuyKBVU8qGLafZ2Vzk1_kXoXwShP0snzltbC17IMoEJJgOZ0u69soxqUvIg1YHiBcToHaVmOpkUlMbqIn2zzOu69lyRQmvtlX_tVfPsAUGzZdf6GUy8Pstabn4hbUi95uRd_lA-XY5jgqti8FlJfTAtjm90VCVI0vVx4PmMPuT9zHl2pVk0mRaY6w-dJ38nesgZFi56IkaZuWc3v-NVQiFAZl0dz8PK81cwH6hylZVGHcR38_2b8gZT3MvsvFpe50Y8ikP-AZ-PnqWeFrUUfmgZpotdOtkcAodSGQJa_yKqr7G3iayKkqKAFblmC9Vvumfo8lqMivZUvSXgt7C1LKKlQSba6APvlbnMFPWEU7aU8FtkzTRDehlHJvkZyPTKak71SQRMzVG2i9oqq3-oqSmg_vIWJsnx_DJOos4YX-Oq6gVoUdzKbJvlYppOQt0Xdb7QUGjdpu2xeB21A81gUYa7tvkZwPTwqx999ZWNAFpfiaReyOs1-WTnoHKgt_hQ5eqJH9e2rV1weaFidSAGYkaLcVHnR4rqHae2mFsRoTv1fWFeeJsrhD2QGfH4veNixtO6R2lc3p0d1htde4Iv7OvL_09j9bs49kdFE5i9Ot8-Drgdh5qsLFvHm0LaXYOsqaxdmrVG-bnb9ApE0fhYSaHC0yFu-X5XSfB1U_fflbwLqxQCtWDrS3cErb4vtRzzt0wo0tpaaPG3ZYk7RETMZQA5fXe8Ced5i4-3xOCkidDiT_0AXU90HAbzsiCy9sxpxT627I8gUe-tGqeJdUZ7bobwlheh5W9UxzDKeZQBGznl6t0Ypy9qYf9L7y9eplIiXsmpiPN8phj9KiW-uzvSHP8Z5Ps3e7u4-PDzsTMGhk0A-hpHc8ZPJ7lQJci-3tWzbOQy6O4T_9oY3e8O9X_7h0fjr-dfLX7ERXh4XP23j8u_706_W3XR2P_yWnX_4mH05vHUm1-6Y3tuGXRzPbn4ePuLLHwffztKf9DFNz48-3UVX387oX8b2w1eyP9oOf1w8fJtaR8Htp5Mb0_gYHLGfH348bH-7Prv6YXx7uLlPR6H5WFx-2Ttg7sm3L-7Jrw-fv6fO9Dw-uboOxpnLh1--fzL2jj65H2_uY_45tj_99fjxB80O3E9ZfLS3H432D_a_xtcPjxfbt6fDhw_2XX5izH6dnW2fyeLuVz78NQn82-sf39OUXXm_9h7tkXf71xfvamLOosd0WxDPi85xNDJx8ff343R8GgzHx1-SEduL0scvZ8w78L4-Eg6yBge5a-xtH45Ovl4lPy-mn46S9OrG5_69nBwfGdPwwfLzX0fHvjyj-f3PeH_4_r020G5loXflLcWsNNf8LxQnQipvcZgNzhPmZWjOzzBXyWzsUrMHHXFNx-pDZ2Nm96Cjtl2ft7pM0kJomi7tMzFmbp-FmLbrkl6KMTGrCcg6B8TErglYXYloWQm2e63EsjDrYzrTdWy3NrHbqRqT4T4rJrSXxxgO7ecJDulDR6lNcS865rI-6gODOH3GI47dYg7Ilouwgj_KxPhuV2VO9eFjkkv9Tj2s_tB59XMoH1AmeeqPAcupqvErSSZfyyQ-Th5OJM_P-XSe4tW7s6cjG_VenUcfhADoU300WCV2Rfh3Jd87XVrnGVx9Hslc1-UikyPpQ8NXno7ox2VtLW8NAKk-fJzjvytdN9-iq-HV4WCUpGnygEY89vOCp7PBdZjzOCwmaDQNgQ6Vh7CDmzj8WUh0evAWea4PuU5YpmF7LgeP5QEWnDLbCqiDpRt4VAjHFZh72LcpENjCZNSR3Aq4z9hAC6TX_xa5dDDf43uLiDGY6x-E277a3htooiv58y2y3cHpBCCgH6q3xuDfQQqKKFIp_vPGtVGeQCV-DCcgd3l2XMldozPJnyh8wt6dZNipk43yIkZqV0RfgVJ7I8m9BDVh409UXjtQc5cv9SWmebsJBLQ-zhLUr3iDJC3ZssEbE4aEsfSJWXn8rEi0JyqNNW1JWmy5z9NUHTzrAQca5XwB0eu2s0xXCiYsLl1TBpJxW_i2awaW4WMwH_U4MTyPecyxicU9ZvmW7ViWZVDHtQV3B6Mxn8oUKTmadrQXdqyZcW97r2FGx6ibEQ-aNmkoUN1pAJf4U50eHUb6mhuvXiKeocNH6IORvq1UsbSrijZVdfPx9NONUhZMBUPnY4n2Ur17M04SMbh-SLZHeRJLjRDruoMMLkF5tjQDg8nANYQUHmPEcTxiuswymO1jh0kWmCb1hOE6huEJ7HmSuK4hSUNfjlnTClnSyhtsL1xBOd9iM2PhGOAxxFRUp3EOagtvVeYYEKuu0OVNkIHyscVrdRsD6YuksjyTQepWqCYCzSwzgzgx-L7aeqhkm4_6FbA2yrQbozG_lwgbMIT_FB6jsQoPXu6moaM0-SVjFYCTEFbRbjSzzb_H4USmoa9iiE8Ho3x2G_IYfQ4zWbeTy6QEf3UkuG9gMu6AFRg2_MDzwNvBjQOKsRMY2HOpF_iCYmkEjnSEzT3DZk7Tr2vOPKyZzGJNk52AR2I09GYA1CHINQuEtNOdmd4o34e36himHu9vTKqft9l8QEif5NSuUqs1DkYQZVDB7kCdkkf5GOkzyLo-HUmJSSGjW8QWknNIHyIwAt80iC0tGViuwUywuEcMCcXAZQ51KBUuFvDQ8kRTn2ZXvj-GVHFcz_ikqeF_-ykPwPn-A82s0jWoCNvGqpeGAZolhfbD-H-gHmb_m6O_9AauUhBkkWgGkUMV_4F8zKXSBjxwVkKJ2Y16UV4dUhGi8sIbbJrdtqXNMJvf0kX65ttg7vhon8dxkiN9gQup-1MqMiZK-Fdda7sz2C3xdchvI4kueTRRsMAHLJKi8kSs7g6YS6gVjvCII21fQqUwDNdmNiHEZQFjwuRCuIRaDDJkAITY5RCOhhMQn0LUNd3BWbgDXa4bayqHARZjSyaka4INW6y7-OPfCCqnNahOYx9GkOqrZjkC7JfmgxEkPzCHKlhhPOFhVNcpcwI7sLmFseVJCToMTMIIN2Tge9wLpE-5wTG2TQb9gUcZ6BeKDRU4AI1St6lTx20PsePtve1NeoXaQ3TyUe_1vQ3NXTu2R2prB_JQIzjKEx6ttaUk5zaMorx8YOyoyIKxy3vilS_rOICxIJFqshfUf1X82qgDFVcnsECUq0tfirvJx1aKJsS5CItsUP8DhRnyNEkSN9eJVGGTXJRlE4TfB1hdTEFvHW7jtoQfoJBEoBMeJYOTwkthsv0w9SOoIzVPMQBcBwDYvMCQvuv4xDIlkzyQAEtUnTN84YAj2TQAFOeSAHsWN4hwnUD4wrR5J2jbEH1dybh2gISgOAAAaEKMuYah2K0JTsfqDs43GLeWSUz7BO1z5Wy3FmsN8sOZVPYGT5oVER9cxLNHNJwUSwbzID8Gni8BgHCLqAbIdgwMBVNQhbtNCugxsAF1W9KA4HZcil3TNDEAcB9Krt0MbboeNSpFKVy7uLo7UBGUqu-WwCIbYdisUeXa1HrKLjNICugc5iXKk1rBcac7Y6PFn592XAdPG651xRAiVTYzDGgzuANZzQDs7DnC9zzHNX3qMMGoBEBmBBh6R0atgJiW4QAAsQWhtLMVAdRR05K7pKUmQF5OFaBEaigtLpd7k65BcrTRgCpUDc9oq9vuF2kmK-yLHkIAXGWudVG1x1sW8gyprV6VaSBxdal9qaM_Hx6f7g8OH0EtoVqWTKuxDkI-ScD1jyKe3ZX38XgR--Mlm1iGyaGmB65NBA9s3_SJFwSAkyGxBIYhiGFxio3ANh0oSR6HYhRA1WLYdcB8ThM626xRh2qO6zRL-elkUsTK-3QnDRBJIRxRqO9AzAWW-qhzcCUnCo0siEA7BYB_ajZCeV6pupRG2pS2PwaLZHmlrz0OMD5fqOsLT8WK_zIOwFgEAI8DC7tSRbrkVJqu8LAhMWdEfSJGoKp0QBzKTdu3sQT9Uuo3deV26Mpcgj3EXITz_KsnSgWiVKLutrSLZWsVOCeZq69DT-198zD_FaZhpadLqKyq_RpOZD6eZXON1dVkCu45DnM4M8C7TIAynuGYkO0INRlAQol9lzrYdLn6wjnDpmHbnPoGsaQkBpfN_Ec61ISXtofIn_PU_FTkl_FFq37qmKP6et5ayFGNUufH1jMwy9IAHaYw21x2GPlNp_1UhP5dFkZQ-RaeOxSpjLk6O61bRQBaMKC6MM-mFOLcMWxhBGAp6JwZAHgbACbGkJYDajDDZYDswaM97kBGwKbvNaxi1ffw7LpV7CWrON1tUas9msl6_lBl1ioENsV6e8-7l-S56pGOOOTfwaiIpuMiXXVdCe0Ls5mgRDgBJ9BQMciIODA9KYRvWwQqF9QtX0jGJZRzV9jC4q4EtVHw9KWNzi7XpVazQO3DanMVo0mcSb-86qF-jSLWsPMGgs2kremuhcHXYwnkQW4dA6AslTsGT7xOw6luE0uY-wbvuG6559S-UVlt3lSVC0RpmW9uw_JmyjqBGoSIT9VPNGTIWUVkc8SuKvLa_SLc1tCecxlluQL_oyTiqvqqg9YcfZAPstF_2RKaV0xdT5oYC-IwNxAOZgGYVQBEwZTDn9w2ALExRmzCOQfgzYjvO5ZhMby8xdHw-kZx0l9DKR3-YRxCuz1O9K-hIL4AvOU-cHkqvGKPxS9aACVpNdmCpL6_7NbFaAcyHapt73G_8BzyzxPCUDjvEpqWCTijv6phz_NczixhuZBghG9x7nqW7xNQOeiVu77pWtSwOeQXIV0H4i2wGZRLSXwPcpNY7lsaGrY3L81qI9E42Gx7ozGc5azbS53bj2sXLmNMX_4Y4B3qtG-gQgTWqpDefe0a5CauP1OXeifcC1X6aGG5LCrwruBmlxndVjPexDHPIYVE6DRWd24hbj9DgRdqZ3XFitBaGr5nG0I6EgylrAbdCuHENQh1BAuY2gr34BGgRYDp2HaoBPpAmoQxx2wWczwos89bNJpA19K06TCCTk7nCv0SXZbXDtD8W3JhXDXlt9DTqZO9XIPZY_VXppsgL4kLjXICBNrsOVyX8lhLehmmyqpCQC78LLMMVNWVXwzhCt9lvoM9m1jQ7TFCHBOadF8Egnl-YHIAO9I3A8BJjrABdPvYo5501AvVwjRxdedRmMIe6zNC2XI8eWa5_voYzuZgwkbnqU0PCWo5qeNsq62bHMZ-qMDChV9EYKaRPmvVNQTa8BWFB67gPnYp9CbUgyQDiJMGzMFE4c7ANJjleRycUwhBGMD3gBKPA0p3APaAbezl0l0r12RpH5Ku6wzZn1VLvoCD9SMcs35MokosuoiziBdq00npyUSZPtnVBVft7DZVNoqS6vvg1VcXqjPt6tcZaiSLL89VRKROVB4s1-8U6W8TAGCoX3Egq-OWmx4LGtZv1Joc2OzHUrtT8PT7DTVB9iQEX_MMprFao98stSsiGHeqsU7VIkr94ntF5_Sbv343xlodurp69kRjtE2vv0hWkXSNUlNOizqri6QViduu8QVBZcX55YQ1FxPq9xF6eHE_N2610uiBT5d9ouUO0CY36mR5VtR0ucgzBewIuJdEXG-d4ecroCVaXxKuL4nXFj9-po4rXSCljF6kuLfKNuSR3onkJZmkl-R9dfMiNtxDpV05bjXJPVOGMsE8NyF0Ryp-yXQbmNr9Fb_MJnjT0toKRavZnpUV1haZ3sOTPopaKVCbnQRvLgCrVW13Xtb0lUB9SqJ_0CeJg_B25ed5PHXSpA84odu7TtTmxWwLWpIkkjyeh-rqj_pAwWz-lNImBlVc9c3-oyKKyl813MQilSin2V6SZYtfGhqdDC8Pr9ZNoFdQ_nqNeIZcmq3ar38u39MX73qznfB72fw5vlXWd7uVzd7tLv8k7f8Bmr-eGA==";
            // Restores the standard Base64 alphabet so Convert.FromBase64String accepts the text;
            // it throws FormatException on any character still outside that set.
            s指南针 = s指南针.Replace("_","/").Replace("-","+");
            byte[] baseByte = Convert.FromBase64String(s指南针);
            // These bytes are still compressed, so this printout is for inspection only and is not
            // the decompressed text.
            string strb = System.Text.Encoding.Default.GetString(baseByte);
            System.Console.WriteLine("strb=" + strb);

            // Decompression runs on the decoded bytes, not on strb, because turning binary data
            // into a string can alter or lose bytes.
            byte[] unGzipByte = deCompressBytes(baseByte);

            // The decompressed bytes are read as UTF-8.
            string str = System.Text.Encoding.UTF8.GetString(unGzipByte);
            // The relative path resolves against the process working directory, and WriteAllText
            // replaces any existing file of that name.
            System.IO.File.WriteAllText("./zlib测试.xml", str);
            System.Console.WriteLine("str=" + str);

        }

        //obtain a memory-copy of the data in the input-stream
        public static void CopyStream(System.IO.Stream input, System.IO.Stream output)
        {
            // A fixed 4096-byte buffer keeps the copy's own memory use constant whatever the
            // stream size.
            byte[] buffer = new byte[4096];
            int len;
            // Read returns 0 only at end of stream, so the loop copies from the input's current
            // position to its end; an input not at position 0 is copied only in part.
            while ((len = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                // Only len bytes are written because any read may fill the buffer only partly.
                output.Write(buffer, 0, len);
            }
        }
        #region 压缩

        // compress data-bytes
        /// <summary> 
        /// compress data-bytes
        /// </summary> 
        /// <param name="sourceByte">data-bytes</param> 
        /// <returns></returns> 
        public static byte[] enCompressBytes(byte[] sourceByte)
        {
            // The source array backs this stream directly and is read from position 0.
            System.IO.MemoryStream msSource = new System.IO.MemoryStream(sourceByte);
            System.IO.Stream tr = enCompressStream(msSource);
            // tr.Length is the full compressed size; after finish the position sits at the end,
            // which is why the next line rewinds before reading.
            byte[] resultByte = new byte[tr.Length];
            tr.Position = 0;
            // On a MemoryStream one Read returns every requested byte that exists, so a single
            // call fills the array.
            tr.Read(resultByte, 0, resultByte.Length);
            // Both streams are closed once the bytes are copied out; the returned array does not
            // depend on them.
            tr.Close();
            msSource.Close();

            return resultByte;
        }
        // compress-object: input-stream -> 压缩 -> output-stream
        /// <summary>
        /// compress-object: input-stream -> 压缩 -> output-stream  
        /// </summary>
        /// <param name="sourceStream">input-stream</param>
        /// <returns>output-stream</returns>
        public static System.IO.Stream enCompressStream(System.IO.Stream sourceStream)
        {
            // Compressed output accumulates here, so the whole result must fit in memory.
            System.IO.MemoryStream outStream = new System.IO.MemoryStream();
            // Passing a compression level sets the stream up to deflate; Z_DEFAULT_COMPRESSION
            // leaves the level to the library's default.
            zlib.ZOutputStream outZStream = new zlib.ZOutputStream(outStream, zlib.zlibConst.Z_DEFAULT_COMPRESSION);
            CopyStream(sourceStream, outZStream);
            // finish flushes the compressor's buffered data and writes the end of the zlib stream;
            // without it outStream would hold an incomplete result.
            outZStream.finish();
            // outStream is returned positioned at its end, so callers must set Position to 0
            // before reading, as enCompressBytes does.
            return outStream;
        }
        #endregion


        #region 解压缩

        // decompress data-bytes
        /// <summary>
        /// decompress data-bytes
        /// </summary>
        /// <param name="sourceByte">data-bytes</param>
        /// <returns></returns>
        public static byte[] deCompressBytes(byte[] sourceByte)
        {
            // Mirrors enCompressBytes: sourceByte must hold zlib-compressed data, and the returned
            // array is the full decompressed output.
            System.IO.MemoryStream msSource = new System.IO.MemoryStream(sourceByte);
            System.IO.Stream tr = deCompressStream(msSource);
            // The length equals the decompressed size, known only after the whole input has been
            // inflated.
            byte[] resultByte = new byte[tr.Length];
            // Rewinding is required because writing left the position at the end; without it Read
            // would return zero bytes and the array would stay all zeros.
            tr.Position = 0;
            tr.Read(resultByte, 0, resultByte.Length);
            tr.Close();
            msSource.Close();

            return resultByte;
        }
        // decompress-object: input-stream -> 解压缩 -> output-stream
        /// <summary>
        /// decompress-object: input-stream -> 解压缩 -> output-stream
        /// </summary>
        /// <param name="sourceStream">input-stream</param>
        /// <returns>output-stream</returns>
        public static System.IO.Stream deCompressStream(System.IO.Stream sourceStream)
        {
            System.IO.MemoryStream outStream = new System.IO.MemoryStream();
            // The constructor without a compression level sets the stream up to inflate, so
            // compressed bytes written to it arrive decompressed in outStream.
            zlib.ZOutputStream outZStream = new zlib.ZOutputStream(outStream);
            CopyStream(sourceStream, outZStream);
            // finish pushes out any decompressed data still held inside the stream before
            // outStream is returned.
            outZStream.finish();
            // As in enCompressStream, the result is left positioned at its end.
            return outStream;
        }
        #endregion
    }
}

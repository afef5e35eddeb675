/*
 * Turns paired, gzipped FASTQ reads into per-SNP hit counts and run-level statistics. The
 * constructor runs three steps in a fixed order. First it loads the kit: reference and alternative
 * sequences, an index from short windows to SNP ids on both strands, and primer pairs per SNP.
 * Then it streams R1 and R2, plus optional index reads, four lines per record, and hands each read
 * pair and all lookup tables to StatCollector.process. Last it writes a summary file from
 * StatCollector's static counters and a per-SNP file from the count arrays in snp_windows.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using ZALMERA.Model;
using ZALMERA.Common;
using ZALMERA.Model.ModelV3;
using ICSharpCode.SharpZipLib.GZip;
namespace ZALMERA.FASTQConverter {
	class FastqToVariant {
		private string[] arguments;
		/// <summary>
		/// Scratch fields overwritten for every FASTA line in loadTypeLadder_kit; snp_id is reused
		/// the same way in loadMarkerKit.
		/// </summary>
		private String sequence;
		private String snp_id;
		private int start;
		private String template;
		private String alt;
		private FileInfo R1fileinfo;
		private FileInfo R2fileinfo;
		private FileInfo I1fileinfo;
		private GZipInputStream gziipStreamReadI1;
		private StreamReader I1reader;
		/// <summary>
		/// Window length passed as size both to index building and to StatCollector.process; the
		/// flank strings in loadTypeLadder_kit use a fixed 5 instead.
		/// </summary>
		private int windowsize = 5;
		/// <summary>
		/// Maps each size-long substring of a reference sequence to the set of SNP ids whose
		/// sequence contains it, so a window shared by several SNPs keeps all of them.
		/// </summary>
		private Dictionary<String, HashSet<String>> window_snp_mapping = new Dictionary<String, HashSet<String>>();
		/// <summary>
		/// Same windows as window_snp_mapping, keyed by their reverse complement.
		/// </summary>
		private Dictionary<String, HashSet<String>> reverse_window_snp_mapping = new Dictionary<String, HashSet<String>>();
		private Dictionary<String, int> sequences_length = new Dictionary<String, int>();
		private Dictionary<String, String> sequences = new Dictionary<String, String>();
		private Dictionary<String, String> alternative_sequences = new Dictionary<String, String>();
		private Dictionary<String, String[]> snp_flanks = new Dictionary<String, String[]>();
		/// <summary>
		/// Per SNP, five counters created as zeros, filled during processing and written out in the
		/// order TOT, REF, ALT, UNK, CONFL of the per-SNP header.
		/// </summary>
		private Dictionary<String, int[]> snp_windows = new Dictionary<String, int[]>();
		/// <summary>
		/// SNP id to {forward primer, reverse complement of the reverse primer}; only the first
		/// marker line seen for a SNP is kept.
		/// </summary>
		private Dictionary<String, String[]> primer_mapping = new Dictionary<String, String[]>();

		/// <summary>
		/// Sample name is the R1 file name cut at the first _S&lt;1-2 digits&gt;_L&lt;3 digits&gt;_
		/// match, e.g. "Blood7_S3_L001_R1_001.fastq.gz" gives "Blood7"; with no match the whole
		/// name is used.
		/// </summary>
		public FastqToVariant(SampleInFastq sampleInFastq, KitObject kit, VersionLine version) {
			read_kit_object(windowsize,kit);
			read_data(sampleInFastq.R1,sampleInFastq.R2,sampleInFastq.I1,sampleInFastq.I2,windowsize);
			write_output(sampleInFastq.pathToDestination,Regex.Split(Path.GetFileName(sampleInFastq.R1), @"_S\d{1,2}_L\d\d\d_")[0],version);
		}
		public void read_kit_object(int size, KitObject kit){
			try{
				loadTypeLadder_kit(kit, size);
				loadMarkerKit(kit);
			}
			catch(Exception e){
				// Logs and rethrows, so the constructor fails before any FASTQ file is opened.
				Console.WriteLine("Kit object is not reachable :" + e);
				throw;
			}
			return;
		}
		public void read_data(String r1, String r2, String i1, String i2, int size){
			R1fileinfo= new FileInfo(r1);
			R2fileinfo= new FileInfo(r2); 
			ZALMERA.Common.StatCollector.New();
			GZipInputStream gziipStreamReadI2=null;
			StreamReader I2=null;
			
			// An empty path means the index file is absent; the stream and reader then stay null.
			if(String.Empty!=i1){
				I1fileinfo= new FileInfo(i1); 
				gziipStreamReadI1 = new GZipInputStream(I1fileinfo.OpenRead());
				I1reader = new StreamReader(gziipStreamReadI1);
			}
			if(String.Empty!=i2){
				FileInfo I2fileinfo= new FileInfo(i2); 
				gziipStreamReadI2 = new GZipInputStream(I2fileinfo.OpenRead());
				I2 = new StreamReader(gziipStreamReadI2);
			}
			    
			using (GZipInputStream gziipStreamReadR1 = new GZipInputStream(R1fileinfo.OpenRead())){
				using (GZipInputStream gziipStreamReadR2 = new GZipInputStream(R2fileinfo.OpenRead())){
					// A using block on a null stream is legal in C# and simply skips disposal, so
					// absent index files need no separate code path.
					using (gziipStreamReadI1){
						using (gziipStreamReadI2){
							using (StreamReader readR1 = new StreamReader(gziipStreamReadR1)){
								using (StreamReader readR2 = new StreamReader(gziipStreamReadR2)){
									using (StreamReader I1 = I1reader){
										using (I2){
											// Each iteration takes one four-line FASTQ record from
											// R1 and the matching one from R2; the loop ends only
											// on R1, so if R2 is shorter, ReadLine returns null
											// and the Replace call throws.
											while (!readR1.EndOfStream){
												String R1ID = readR1.ReadLine();
												String R1_Seq = readR1.ReadLine();
												String R1_Fc = readR1.ReadLine();
												String R1_Asc = readR1.ReadLine().Replace("\n", String.Empty);
												String R2ID = readR2.ReadLine();
												String R2_Seq = readR2.ReadLine();
												String R2_Fc = readR2.ReadLine();
												String R2_Asc = readR2.ReadLine().Replace("\n", String.Empty);
												String I1ID ="";
												String I1Seq ="";
												String I1Fc="";
												String I1Asc="";
												String I2ID ="";
												String I2Seq ="";
												String I2Fc="";
												String I2Asc="";
												
												// Index records are read only when both index paths
												// are given; otherwise empty index qualities are
												// passed on.
												if(String.Empty!=i1 && String.Empty!=i2){
													I1ID = I1.ReadLine();
													I1Seq =  I1.ReadLine().Replace("\n","");
													I1Fc = I1.ReadLine();
													I1Asc = I1.ReadLine().Replace("\n","");
													
													I2ID = I2.ReadLine();
													I2Seq =  I2.ReadLine().Replace("\n", "");
													I2Fc = I2.ReadLine();
													I2Asc = I2.ReadLine().Replace("\n","");
												}
												
												// Every lookup table built from the kit is passed
												// in, and the snp_windows arrays are updated in
												// place for later output.
												StatCollector.process(window_snp_mapping, reverse_window_snp_mapping, R1ID, R1_Seq, R1_Fc, R1_Asc, R2ID, R2_Seq, R2_Fc, R2_Asc, I1Asc, I2Asc, snp_windows, primer_mapping, sequences_length, sequences, alternative_sequences, size);
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Writes &lt;sample&gt;_stats.txt with one header and one data row, then
		/// &lt;sample&gt;.txt with one row per SNP.
		/// </summary>
		public void write_output(String pathToFolder,String samplename, VersionLine version){
			using (StreamWriter w = new StreamWriter(Path.Combine(pathToFolder, samplename + "_stats.txt"))){
            	w.WriteLine(version.GetVersionLine);
                w.WriteLine("#NAME\tPE_original\tPE_iQCpassed\tPE_iQCfailed\tPEAmpliconMatch\tPEnoAmpliconMatch\tPEWrongOrientatio\tPEDiffAmplicons\tStatsOnPeAmpliconMatch\tnoPrimers\tP1R1\tP2R1\tP1R2\tP2R2\tP1R1_P2R1\tP2R1_P1R2\tP1R2_P2R2\tP1R1_P1R2\tP1R1_P2R2\tP2R1_P2R2\tP1R1_P2R1_P1R2\tP1R1_P2R1_P2R2\tP1R1_P1R2_P2R2\tP2R1_P1R2_P2R2\tP1R1_P2R1_P1R2_P2R2\tPE_ref\tPE_alt\tPE_unk\tPE_confl\tPE_diff_length");
            	w.Write("{0}\t", samplename);
           		w.Write("{0}\t", StatCollector.original);
            	w.Write("{0}\t", StatCollector.iqc_passed);
            	w.Write("{0}\t", StatCollector.iqc_failed);
            	w.Write("{0}\t", StatCollector.amplicon_match);
            	w.Write("{0}\t", StatCollector.amplicon_mismatch);
            	w.Write("{0}\t", StatCollector.wrongPrimerOrientation);
            	w.Write("{0}\t", StatCollector.different_amplicons);
            	// Leaves the StatsOnPeAmpliconMatch column empty so later values line up with the
            	// header.
            	w.Write("\t");
            	w.Write("{0}\t", StatCollector.no_primer_match);
            	w.Write("{0}\t", StatCollector.P1R1);
            	w.Write("{0}\t", StatCollector.P2R1);
            	w.Write("{0}\t", StatCollector.P1R2);
            	w.Write("{0}\t", StatCollector.P2R2);
            	w.Write("{0}\t", StatCollector.P1R1_P2R1);
            	w.Write("{0}\t", StatCollector.P1R2_P2R1);
            	w.Write("{0}\t", StatCollector.P1R2_P2R2);
            	w.Write("{0}\t", StatCollector.P1R1_P1R2);
            	w.Write("{0}\t", StatCollector.P1R1_P2R2);
            	w.Write("{0}\t", StatCollector.P2R1_P2R2);
            	w.Write("{0}\t", StatCollector.P1R1_P2R1_P1R2);
            	w.Write("{0}\t", StatCollector.P1R1_P2R1_P2R2);
            	w.Write("{0}\t", StatCollector.P1R1_P1R2_P2R2);
           		w.Write("{0}\t", StatCollector.P1R2_P2R1_P2R2);
            	w.Write("{0}\t", StatCollector.P1R1_P2R1_P1R2_P2R2);
            	w.Write("{0}\t", StatCollector.SNP_REF);
            	w.Write("{0}\t", StatCollector.SNP_ALT);
            	w.Write("{0}\t", StatCollector.SNP_UNK);
            	w.Write("{0}\t", StatCollector.SNP_CONF);
            	// Every value, this last one included, is followed by a tab, so the row ends with
            	// a trailing tab.
            	w.Write("{0}\t", StatCollector.length_filter);
            	w.WriteLine();
			}
			using (StreamWriter w = new StreamWriter(Path.Combine(pathToFolder, samplename  + ".txt"))){
            	w.WriteLine(version.GetVersionLine);
            	w.WriteLine("#SNPID\tTOT_HITS\tREF_HITS\tALT_HITS\tUNK_HITS\tCONFL_HITS");
               	foreach (KeyValuePair<String, int[]> entry in snp_windows){
                	w.Write("{0}",entry.Key);
                	var foo = entry.Value;
                	for(int i = 0 ; i < foo.Length ; i++){
                		int value = foo[i];
                		w.Write("\t{0}",value);
                	}
                	w.WriteLine(); 
            	} 
			} 
		}
		/// <summary>
		/// start is a 0-based offset into the sequence. Example: sequence ACGTAGTCCAGT, start 5,
		/// ref G, alt T gives alternative ACGTATTCCAGT, begin ACGTA+GTCCA and end ACGTA+T+TCCAG.
		/// Substring needs at least 5 bases before start and 5 after the variant, or it throws.
		/// </summary>
		public void loadTypeLadder_kit(KitObject kit, int size) {
			foreach (FastaLine fastaLine in kit.fastaObject.Fastalines){
				snp_id = fastaLine.ID;
				if(!int.TryParse(fastaLine.RelativPosition, out start)){
					Console.WriteLine("Could not parse {0}",fastaLine.RelativPosition);
					// An unparsable position ends the whole process with exit code 1.
					Environment.Exit(1);
				}
				template = fastaLine.Ref;
				alt = fastaLine.Alt;
				// Upper-cased and trimmed before storing, so lengths and window keys use this
				// form.
				sequence = fastaLine.Fasta.ToUpper().Trim();
				sequences_length[snp_id] = sequence.Length;
				sequences[snp_id] = sequence;
				String alternative_sequence="";
				String begin_sequence="";
				String end_sequence="";
				if( template.Length >= alt.Length ) {
					alternative_sequence = sequence.Substring(0, start) + alt + sequence.Substring(start + template.Length);
					begin_sequence = sequence.Substring(start - 5 , 5) + sequence.Substring(start, 5);
					end_sequence = sequence.Substring(start - 5 , 5) + alt + sequence.Substring(start + template.Length, 5);
				} else{ 
					alternative_sequence = sequence.Substring(0, start) + alt + sequence.Substring(start + 1);
					begin_sequence = sequence.Substring(start - 5 , 5) + sequence.Substring(start, 5);
					end_sequence = sequence.Substring(start - 5 , 5) + alt + sequence.Substring(start + 1, 5);
				}
				alternative_sequences[snp_id] = alternative_sequence;
				snp_flanks[snp_id] = new String[]{begin_sequence, end_sequence};
				snp_windows[snp_id] = new int[5];
				// Only the reference sequence is indexed. A length-12 sequence with size 5 yields
				// windows at offsets 0 to 7.
				for (int i = 0; i < sequence.Length - size + 1; i++){
					String window = sequence.Substring(i, size);
					String reverse_window = reverseComplement(window);
					if (window_snp_mapping.ContainsKey(window)){
						window_snp_mapping[window].Add(snp_id);
					}
					else{
						window_snp_mapping.Add(window, new HashSet<String>(){snp_id});
					}
					if (reverse_window_snp_mapping.ContainsKey(reverse_window)){
						reverse_window_snp_mapping[reverse_window].Add(snp_id);
					}
					else{
						reverse_window_snp_mapping.Add(reverse_window, new HashSet<String>(){snp_id});
					}
				}
			}
		}
		public void loadMarkerKit(KitObject kit) {
			string forward_primer;
			string reverse_primer;
			
			foreach (MarkerLine markerLine in kit.bedObject.Markers){
				snp_id = markerLine.SNP_name;
				forward_primer = markerLine.Forward_primer; 
				// The reverse primer is stored reverse-complemented, as it reads on the forward
				// strand.
				reverse_primer = reverseComplement(markerLine.Reverse_primer);
				
				if (! primer_mapping.ContainsKey(snp_id) ){
					primer_mapping.Add(snp_id,new []{forward_primer,reverse_primer});
				}
			}
		}

		/// <summary>
		/// Upper-cases, swaps A/T and C/G, leaves N and any other character as it is, then
		/// reverses. Example: "aacN" becomes "AACN", then "TTGN", then "NGTT".
		/// </summary>
		public static String reverseComplement(String seq){
			char[] seqToChars= seq.ToUpper().ToCharArray();
								
			for(int i = 0; i < seqToChars.Length; i++){
				switch(seqToChars[i]){
					case 'A':
						seqToChars[i] = 'T';
						break;
					case 'G':
						seqToChars[i] = 'C';
						break;
					case 'C':
						seqToChars[i] = 'G';
						break;
					case 'T':
						seqToChars[i] = 'A';
						break;
					case 'N':
						seqToChars[i] = 'N';
						break;
					default :
						seqToChars[i] = seqToChars[i];
						break;
				}
			}
			
		    Array.Reverse(seqToChars);
			return new string(seqToChars);
		}
	}
}
